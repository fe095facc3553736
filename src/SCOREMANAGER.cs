using UnityEngine;

public enum GAMESTATE
{
    GAMERUNNING,
    GAMEPAUSE,
    GAMEOVER,
    GAMEEND
};

/// <summary>
/// DUMMY is 0, the default value of an unset field of this type.
/// </summary>
public enum MAINMENUSELECT
{
    DUMMY,
    WOLF,
    MISSION,
    ENDLESS,
    SCORE,
    UPGRADE,
    HELPANDUPGRADE
};

public enum MENUPRRACTICE
{
    END,
    PAUSE,
    HIDE
};

public enum MENULEVELFREE
{
    SHOW,
    HIDE
};

public enum MENULEVEL
{
    END,
    PAUSE,
    OVER,
    HIDE
};

public enum MENUENDLESS
{
    PAUSE,
    OVER,
    HIDE
};

public enum MENU
{
    PRACTICE_PAUSE,
    PRACTICE_END,
    LEVELFREE,
    LEVELPAUSE,
    LEVELEND,
    LEVELOVER,
    ENDLESSPAUSE,
    ENDLESSOVER,
    CONFIG
};

/// <summary>
/// DUMMY is 0, the default value of an unset field of this type.
/// </summary>
public enum PLAYMODE
{
    DUMMY,
    WOLF,
    MISSION,
    ENDLESS
};


public enum MAINMENU_ST
{
    FLASH_M,
    MAIN_M,
    GOTO_M
};

/// <summary>
/// Stored as the raw value: 0, 1 and 2 are what DataEndless reads.
/// </summary>
public enum DIFFICULTY
{
    EASY,
    NORMAL,
    HARD
};

/// <summary>
/// 9 while a game is in progress, 10 once it is over; 0 means never set.
/// </summary>
public enum GAMEOVER
{
    GAMEOVERPLAYING = 9,
    GAMEOVERWIN = 10
};

public enum WOLFACTION
{
    idle,
    walk,
    run,
    attack,
    hit,
    hitdeath
};

public enum SHEEPACTION
{
    eating,
    run,
    hit,
    death
};
