/*
 * Enums of keys and categories used by other scripts; none holds logic. DEPOSIT takes its first
 * five members ungrouped, then runs in prefix groups (ES_, NM_, HD_) that repeat one set of names.
 * DATATYPE lists five quantities in the same order as the first five names in each of those
 * groups.
 */
using UnityEngine;

public enum DEPOSIT
{
    M_LEVELREACH,
    M_TIMETAKEN,
    M_DIFFICULTY,
    MISSION_GAMEOVER,
    ENDLESS_DIFFICULTY,
    WOLVES_KILLED,
    SHEEP_LOST,
    GUN_SHOTS,
    GUN_HITS,
    TIME_TAKEN,
    /// <summary>
    /// Each six-member group starts six values after the previous one: ES_WOLVES_KILLED is 10,
    /// NM_WOLVES_KILLED is 16 and HD_WOLVES_KILLED is 22. So a group's start plus a fixed offset
    /// names the same field in every group.
    /// </summary>
    ES_WOLVES_KILLED,
    ES_SHEEP_LOST,
    ES_GUN_SHOTS,
    ES_GUN_HITS,
    ES_TIME_TAKEN,
    ES_GAMEOVER,
    NM_WOLVES_KILLED,
    NM_SHEEP_LOST,
    NM_GUN_SHOTS,
    NM_GUN_HITS,
    NM_TIME_TAKEN,
    NM_GAMEOVER,
    HD_WOLVES_KILLED,
    HD_SHEEP_LOST,
    HD_GUN_SHOTS,
    HD_GUN_HITS,
    HD_TIME_TAKEN,
    HD_GAMEOVER,
    TOUCH_MOVINGSPEED,
    ENABLE_DEATHMOTION,
    ENABLE_BULLETEFFECTIVE,
    HADINIT
};
public enum DATATYPE
{
    /// <summary>
    /// The five members follow the order of the five non-GAMEOVER names in each DEPOSIT group, from
    /// WOLVES_KILLED to TIME_TAKEN.
    /// </summary>
    WOLF,
    SHEEP,
    SHOT,
    HIT,
    TIME
};

public enum ENDLESSMODE
{
    EASY,
    NORMAL,
    HARD,
    NOW
};

public enum SCORE
{
    MISSION_NOW,
    MISSION1,
    MISSION2,
    MISSION3,
    MISSION4,
    MISSION5,
    ENDLESS_EASY,
    ENDLESS_NORMAL,
    ENDLESS_HARD,
    ENDLESS1,
    ENDLESS2,
    ENDLESS3,
    ENDLESS4,
    ENDLESS5
};
