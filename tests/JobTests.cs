// One short test a job of ../shared/JOBS.md, run from the title through the example's scenes.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test begins at the title scene, restarted by Game's constructor, and plays through the
/// scenes with Game's text commands.
/// </summary>
public class JobTests : Game
{
    [Fact]
    public void TitleLoadsTheMainMenuOnATouchOrAfterTenSeconds()
    {
        UILabel label = Get<UILabel>("TouchToPlay");
        Do("touch");
        Assert.Equal("LOADING......", label.text);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // Restarts the title so its timer counts from zero: 9.9 seconds stays on the title, and
        // 0.2 more passes ten seconds and loads the menu.
        Commands.Start(null);
        Do("wait 9.9");
        Assert.Equal("Title", Application.loadedLevelName);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuPagesWalkBackAlongThePathAndTheirButtonsWork()
    {
        ToMainMenu();
        // The new-feature page covers the menu on arrival and closes with its own button.
        Assert.True(Shown("thePageNewFeature"));
        Do("click MainMenu ButtonCloseNewFeature");
        Assert.False(Shown("thePageNewFeature"));

        // Back walks the path in reverse: from Upgrade it returns to Help and Upgrade, not
        // straight to the main menu.
        Do("click MainMenu MenuHelpAndUpgrade\nclick MainMenu MenuUpgrade");
        Assert.True(Shown("theUpgradePage"));
        Assert.False(Shown("theHelpAndUpgrade"));
        Do("click MainMenu MenuBack");
        Assert.True(Shown("theHelpAndUpgrade"));
        Do("click MainMenu MenuBack\nclick MainMenu MenuScore");
        Assert.True(Shown("theScoreHelp"));
        Do("click MainMenu MenuBack");
        Assert.True(Shown("theMainMenu"));

        // These buttons report by printing, so the assertions read the console output.
        string printed = Do("click MainMenu ButtonUpgrade\nclick MainMenu ButtonGameWebsite\nclick MainMenu MenuGameCenter\nclick MainMenu MenuRateMe");
        Assert.Contains("[OpenURL] market://details?id=", printed);
        Assert.Contains("[OpenURL] http://", printed);
        Assert.Contains("[GameCenter] leaderboards", printed);
        Assert.NotNull(IOSRateUsPopUp.Open);

        // A practice round and back through pause; on this second visit to the menu the
        // new-feature page stays closed.
        Do("click MainMenu MenuDummy\nwait 1\npress BTPause\nclick MenuPractice OnClick_Yes\nwait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(Shown("thePageNewFeature"));
    }

    [Fact]
    public void DummyPracticeHasNoStatsAndPauseAsksWhetherToLeave()
    {
        StartGame("MenuDummy");
        Assert.True(Shown("DummyLevel"));
        Assert.False(Shown("OnScreenInfoObject"));
        // Auto-aim is hidden in the dummy practice, so pressing it only prints that it is hidden.
        Assert.Contains("BTAutoAim is hidden", Do("press BTAutoAim"));

        Do("press BTPause");
        Assert.True(Shown("ButtonYes") && Shown("ButtonNo") && Shown("Label_GameBackMain"));
        // Pause stops time, and zooming has no effect while paused: the field of view stays at 60.
        Assert.Equal(0f, Time.timeScale);
        Do("press BTZoomIn");
        Assert.Equal(60f, Camera.main.fieldOfView);

        Do("click MenuPractice OnClick_No\nwait 1");
        Assert.False(Shown("MenuPractice"));
        Assert.Equal(1f, Time.timeScale);
        Do("press BTPause\nclick MenuPractice OnClick_Yes\nwait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void WolfPracticeEndsWhenItsTwentyFiveWolvesAreDead()
    {
        StartGame("MenuWolf");
        Assert.True(Shown("WolfLevel"));
        Do("wait 1");
        Assert.Equal("1", Text("LabelSheepLiving"));
        // One shot per round for at most 80 rounds, until the end menu shows; most keeps the
        // largest count of live wolves, expected to top out at 5.
        int most = 0;
        for (int i = 0; i < 80 && !Shown("MenuPractice"); i++)
        {
            Hunt(1);
            most = System.Math.Max(most, AnimalPool.Instance.CheckLiveWolfNum());
        }
        Assert.Equal(5, most);
        Assert.True(Shown("Label_GameEnd"));
        // The practice ends at 25 kills.
        Assert.Equal("25", Text("LabelWolvesKilled"));
        Do("click MenuPractice OnClick_MainMenu\nwait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MissionSavesEachClearedWaveAndContinuesWhereItWas()
    {
        StartGame("MenuMission", "MenuEasy");
        Assert.Equal("Level 1\n Wave 1", Text("theLabel"));
        // 1101 packs scene 1, level 1, wave 1, stored as soon as the mission starts.
        Assert.Equal(1101, PlayerPrefs.GetInt("M_LEVELREACH"));
        // WaitFor counts 0.1 per check, so this allows about 600 one-shot rounds; clearing wave 1
        // is expected to save 1102.
        Assert.True(WaitFor(() => { Hunt(1); return Text("theLabel") == "Level 1\n Wave 2"; }, 60));
        Assert.Equal(1102, PlayerPrefs.GetInt("M_LEVELREACH"));

        Do("press BTPause");
        Assert.Equal("Level 1-1-2", Find.Text("MenuLevel", "LabelLevel"));
        Assert.Equal("EASY", Find.Text("MenuLevel", "LabelDifficulty"));
        // Time taken reads hours, minutes and seconds, here still under a minute.
        Assert.Matches(@"^00:00:\d\d$", Find.Text("MenuLevel", "LabelTimeTaken"));
        Do("click MenuLevel Continue");
        Assert.Equal(1f, Time.timeScale);
        Do("press BTPause\nclick MenuLevel MainMenu\nwait 1\nclick MainMenu MenuScore");
        // Content is read before and after switching pages, so the mission line is found whichever
        // page the score help opens on.
        Assert.Contains("LEVELREACH: Level 1-1-2 TIMETAKEN: 00:00:", Text("Label_Content") + Do("click theScoreHelp ButtonScoreHelp") + Text("Label_Content"));

        Do("click MainMenu MenuBack\nclick MainMenu MenuMission");
        // A saved mission offers new or continue; continue resumes at wave 2, and New Game from
        // pause goes back to wave 1.
        Assert.True(Shown("theMenuNewContinue"));
        Do("click MainMenu MemuContinue\nwait 1");
        Assert.Equal("Level 1\n Wave 2", Text("theLabel"));
        Do("press BTPause\nclick MenuLevel NewGame\nwait 1");
        Assert.Equal("Level 1\n Wave 1", Text("theLabel"));
    }

    [Fact]
    public void EndlessCountsTheRunSumsItIntoTheTotalsAndLogsItsScore()
    {
        StartGame("MenuEndless", "MenuNormal");
        Assert.Equal("2", Text("LabelSheepLiving"));
        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() > 0, 10));
        Hunt(2);
        Do("release BTHoldBreath\npress BTPause");
        Assert.True(Shown("Label_GamePause"));
        Assert.Equal("Normal", Text("labelDifficulty"));
        string kills = Text("labelWolvesKilled");
        Assert.NotEqual("0", kills);
        // Hunt(2) fired twice; this being the first Normal run, the total equals the run's kills.
        Assert.Equal("2", Text("labelShots"));
        Assert.Equal(kills, Text("labelWolvesKilledTotal"));
        // Reporting prints the kill count sent to the Normal board and closes the pause, so time
        // runs again.
        Assert.Matches("reportScore " + kills + @" to \S+KilledNM\s", Do("click MenuEndless ReportScore"));
        Assert.Equal(1f, Time.timeScale);

        Do("press BTPause\nclick MenuEndless MainMenu\nwait 1");
        // Leaving for the main menu adds the run into the stored Normal total.
        Assert.Equal(kills, PlayerPrefs.GetInt("NM_WOLVES_KILLED").ToString());
        Do("click MainMenu MenuEndless\nclick MainMenu MenuNormal");
        Assert.True(Shown("theMenuNewContinue"));
        Do("click MainMenu MemuContinue\nwait 1");
        // Continuing the same run for up to 600 seconds of 0.1-second waits until both sheep are
        // lost; game over logs the run as ENDLESS1.
        Assert.True(WaitFor(() => Shown("Label_GameOver"), 600));
        Assert.Equal("2", Text("labelSheepLost"));
        Assert.Equal(2, PlayerPrefs.GetInt("NM_SHEEP_LOST"));
        Assert.Contains("MODE:Normal", PlayerPrefs.GetString("ENDLESS1"));
        // Restart begins a fresh run: kills back to 0 and both sheep alive.
        Do("click MenuEndless Restart\nwait 2");
        Assert.Equal("0", Text("LabelWolvesKilled"));
        Assert.Equal("2", Text("LabelSheepLiving"));
    }

    [Fact]
    public void ScoreAndHelpSwitchesBetweenHelpAndTheScoreLines()
    {
        PlayerPrefs.SetString("MISSION_NOW", "mission now");
        PlayerPrefs.SetString("MISSION1", "mission one");
        PlayerPrefs.SetString("ENDLESS_HARD", "hard record");
        PlayerPrefs.SetString("ENDLESS5", "endless five");
        ToMainMenu();
        Do("click MainMenu MenuScore");
        Assert.Equal("HELP", Text("Label_Title"));
        Assert.StartsWith("Goal:", Text("Label_Content"));
        Do("click theScoreHelp ButtonScoreHelp");
        Assert.Equal("SCORE", Text("Label_Title"));
        // Expected layout: MISSION_NOW marked with *, MISSION1 to MISSION5 with unset ones as
        // blank lines, a blank line, then the Easy, Normal and Hard records each marked with *,
        // then ENDLESS1 to ENDLESS5.
        Assert.Equal("MISSION:\nmission now*\nmission one\n\n\n\n\n\nENDLESS\n*\n*\nhard record*\n\n\n\n\nendless five\n", Text("Label_Content"));
        Do("click theScoreHelp ButtonScoreHelp");
        Assert.Equal("HELP", Text("Label_Title"));
    }

    [Fact]
    public void SettingsAreSavedAndTakeEffect()
    {
        StartGame("MenuEndless", "MenuEasy");
        Do("press BTHoldBreath\npress BTConfig");
        Assert.True(Shown("WInConfig"));
        Assert.Equal(0f, Time.timeScale);
        // With touch speed at 1 and both toggles off, both flags are stored as 10, the off value,
        // and the action camera stays hidden.
        Do("slide sliderTouchSpeed 1\ntoggle toggleActionCamera\ntoggle toggleHitEffects");
        Assert.Equal(1f, PlayerPrefs.GetFloat("TOUCH_MOVINGSPEED"));
        Assert.Equal(10, PlayerPrefs.GetInt("ENABLE_DEATHMOTION"));
        Assert.Equal(10, PlayerPrefs.GetInt("ENABLE_BULLETEFFECTIVE"));
        Assert.False(Shown("AS_Camera"));
        Do("click WInConfig OnClose");
        Assert.Equal(1f, Time.timeScale);

        Transform aim = Obj("GunHanddle").transform;
        float yaw = aim.eulerAngles.y;
        // A drag of 10 at this speed turns the yaw by 5 degrees; Mathf.Repeat maps the difference
        // into 0 to 360, so a turn across 0 still compares.
        Do("drag 10 0");
        Assert.Equal(5f, Mathf.Repeat(aim.eulerAngles.y - yaw, 360f), 2);

        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() > 0, 10));
        Hunt(1);
        Assert.Equal("1", PlayerPrefs.GetInt("GUN_HITS").ToString());
        // With hit effects off a hit shows no spark; turned back on, the next hit shows one.
        Assert.False(Shown("sparkbullet"));
        Do("press BTConfig\ntoggle toggleHitEffects\nclick WInConfig OnClose");
        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() > 0, 10));
        Hunt(1);
        Assert.True(Shown("sparkbullet"));
    }

    [Fact]
    public void TheGunFiresZoomsAndAutoAimsAtTheNextLiveWolf()
    {
        StartGame("MenuEndless", "MenuEasy");
        MouseLooking look = Obj("GunHanddle").GetComponent<MouseLooking>();
        GameObject spawn = look.target;
        Do("press BTAutoAim");
        // With no wolf alive yet, auto-aim keeps the spawn point as its target.
        Assert.Same(spawn, look.target);

        Do("press BTHoldBreath\nwait 0.1");
        // Holding the breath freezes the sway between frames; releasing it lets the aim move
        // again.
        Quaternion steady = look.transform.rotation;
        Do("wait 0.1");
        Assert.Equal(steady, look.transform.rotation);
        Do("release BTHoldBreath\nwait 0.1");
        Assert.NotEqual(steady, look.transform.rotation);

        Do("press BTZoomIn\nwait 0.2");
        // Zooming in narrows the view to 50 and the map camera's size to 48; zooming out restores
        // 60.
        Assert.Equal(50f, Camera.main.fieldOfView);
        Assert.Equal(48f, Obj("mapCamera").GetComponent<Camera>().orthographicSize, 3);
        Do("press BTZoomOut\nwait 0.2");
        Assert.Equal(60f, Camera.main.fieldOfView);

        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() == 2, 20));
        // Auto-aim acts on a press, so it is released between presses; with two wolves alive the
        // second press picks the other one.
        Do("release BTAutoAim\npress BTAutoAim");
        GameObject first = look.target;
        Do("release BTAutoAim\npress BTAutoAim");
        Assert.NotSame(first, look.target);
        Assert.Contains(look.target, Wolves);
        Do("press BTHoldBreath\nwait 0.1\npress BTFire");
        // One shot kills the target; with the four further shots, five shots and five hits are
        // stored.
        Assert.Equal(0, look.target.GetComponent<Status>().hp);
        for (int i = 0; i < 4; i++) Do("press BTFire");
        Assert.Equal(5, PlayerPrefs.GetInt("GUN_SHOTS"));
        Assert.Equal(5, PlayerPrefs.GetInt("GUN_HITS"));
    }

    [Fact]
    public void WolvesRunTheirRoutesAttackSheepAndAreCountedWhenDead()
    {
        StartGame("MenuEndless", "MenuEasy");
        bool routed = false, attacked = false, tooMany = false;
        // Up to 300 polls of 0.2 s: some wolf must follow a WolfWayA or WolfWayB waypoint and some
        // must chase a sheep, while no more than two are alive at once on Easy.
        for (int i = 0; i < 300 && !(routed && attacked); i++)
        {
            Do("wait 0.2");
            tooMany |= AnimalPool.Instance.CheckLiveWolfNum() > 2;
            foreach (WolfBehavior wolf in Wolves.Select(w => w.GetComponent<WolfBehavior>()).Where(w => w.enabled && w.target))
            {
                routed |= wolf.target.name.StartsWith("WolfWayA") || wolf.target.name.StartsWith("WolfWayB");
                attacked |= wolf.isSheepTarget && wolf.target.name == "SHEEP_CheckWolfRange";
            }
        }
        Assert.True(routed && attacked);
        Assert.False(tooMany);

        Hunt(1);
        // The dead wolf stays in its death state and still active after 4 s, then is expected to
        // leave within 1.2 s more.
        GameObject dead = Wolves.First(w => w.GetComponent<Status>().hp <= 0);
        Assert.Equal("1", Text("LabelWolvesKilled"));
        Assert.Equal(WolfBehavior.WOLFSTATE.getHitAndDeath, dead.GetComponent<WolfBehavior>().currentState);
        Do("wait 4");
        Assert.True(AnimalPool.Instance.FakeIsActiveWolf(dead));
        Assert.True(WaitFor(() => !AnimalPool.Instance.FakeIsActiveWolf(dead), 1.2f));
        // Over 20 s of play, each live wolf not chasing a sheep may pick a new aim point at most
        // once every three seconds.
        Assert.True(AimsRepickedEveryThreeSeconds(Wolves, 20));
    }

    [Fact]
    public void BittenSheepDieAndNoneLeftIsGameOver()
    {
        StartGame("MenuEndless", "MenuEasy");
        // After 2.2 s one sheep is out; the rest follow within five seconds, four in all.
        Assert.True(WaitFor(() => Time.timeSinceLevelLoad >= 2.2f, 2));
        Assert.Equal(1, AnimalPool.Instance.CheckLiveSheepNum());
        Assert.True(WaitFor(() => Sheep.Count(s => AnimalPool.Instance.FakeIsActiveSheep(s)) == 4, 5));
        Assert.True(AimsRepickedEveryThreeSeconds(Sheep, 10));
        Vector3 start = Sheep[0].transform.position;
        // A sheep is bitten within 120 s; one death drops the label to 3, and the last, within 300
        // s of waits, ends the game.
        Assert.True(WaitFor(() => Sheep.Any(s => s.GetComponent<StatusSheep>().hp < 100), 120));
        Assert.NotEqual(start, Sheep[0].transform.position);
        Assert.True(WaitFor(() => Text("LabelSheepLiving") == "3", 30));
        Assert.Equal(SheepBehavior.SHEEPSTATE.HitAndDeath, Sheep.Select(s => s.GetComponent<SheepBehavior>()).First(s => s.GetComponent<StatusSheep>().hp <= 0).currentState);
        Assert.True(WaitFor(() => Text("LabelSheepLiving") == "0", 300));
        Assert.True(Shown("Label_GameOver"));
        Assert.Equal(GAMESTATE.GAMEOVER, GameManager.gameState);
    }

    [Fact]
    public void RadarMarkersAndTagsFollowTheAnimals()
    {
        StartGame("MenuEndless", "MenuEasy");
        Transform player = Obj("GunHanddle").transform, map = Obj("mapCamera").transform, marker = Obj("gunMarker").transform;
        // The map camera and the gun marker follow the player's x and z.
        Assert.Equal(player.position.x, map.position.x, 3);
        Assert.Equal(player.position.z, marker.position.z, 3);
        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() == 2, 20));
        Do("wait 3");
        mapMarker[] marks = Host.Objects.Select(g => g.GetComponent<mapMarker>()).Where(m => m != null).ToArray();
        // Six markers are expected, each within 2 units in x of the animal it tracks.
        Assert.Equal(6, marks.Length);
        foreach (mapMarker m in marks)
            Assert.InRange(m.transform.position.x - m.theObjectTransform.position.x, -2f, 2f);

        Do("press BTHoldBreath\nrelease BTAutoAim\npress BTAutoAim\nwait 0.1");
        GameObject wolf = Obj("GunHanddle").GetComponent<MouseLooking>().target;
        Do("release BTAutoAim\nwait 0.1");
        AnimalTagControl tag = Host.Objects.Select(g => g.GetComponent<AnimalTagControl>()).First(t => t != null && t.theAnimal == wolf);
        // Material 5 gives the wolf tag material.
        tag.SetTagMaterail(5);
        Assert.Equal("WolfTag", tag.RenderInChild.material.name);
        Camera eye = Camera.main;
        float[] scale = new float[2];
        // The wolf is placed 50 and then 100 units straight ahead; the tag mesh's scale grows with
        // distance, twice as far giving twice the scale.
        for (int i = 0; i < 2; i++)
        {
            wolf.transform.position = eye.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 50f * (i + 1)));
            Do("wait 0.04");
            scale[i] = tag.TagMesh.localScale.x;
            Assert.True(tag.RenderInChild.enabled);
        }
        Assert.Equal(2f, scale[1] / scale[0], 1);
        // At 8 units the tag is hidden.
        wolf.transform.position = eye.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 8f));
        Do("wait 0.04");
        Assert.False(tag.RenderInChild.enabled);
        // Off screen to the right, at viewport x 1.5, the tag is pinned at x 0.9 and stays
        // visible.
        wolf.transform.position = eye.ViewportToWorldPoint(new Vector3(1.5f, 0.5f, 30f));
        Do("wait 0.04");
        Assert.Equal(0.9f, eye.WorldToViewportPoint(tag.transform.position).x, 2);
        Assert.True(tag.RenderInChild.enabled);

        mapMarker mark = marks.First(m => m.theObjectTransform == wolf.transform);
        Assert.True(WaitFor(() => { Hunt(1); return wolf.GetComponent<Status>().hp <= 0; }, 30));
        // A destroyed marker tests false through Object's bool conversion, so killing the wolf
        // removes its marker.
        Assert.False(mark);
    }

    [Fact]
    public void TheClockResumesFromTheSavedTimeAndTheBannerHides()
    {
        // Preferences for a saved mission at wave 5 with 3725 s taken, that is 1 h 2 min 5 s.
        PlayerPrefs.SetInt("M_LEVELREACH", 1105);
        PlayerPrefs.SetInt("MISSION_GAMEOVER", 9);
        PlayerPrefs.SetFloat("M_TIMETAKEN", 3725f);
        StartGame("MenuMission", "MemuContinue");
        Assert.True(Shown("ShowLevelWaveInfo"));
        Assert.True(WaitFor(() => Text("LabelTimeUsing") != "", 1));
        // The label shows the saved time plus the elapsed seconds, unpadded: 1:2:6 after about one
        // second and 1:2:8 after 2.6 more, by which time the wave banner has hidden.
        Assert.Equal(" 1:2:6", Text("LabelTimeUsing"));
        Do("wait 2.6");
        Assert.False(Shown("ShowLevelWaveInfo"));
        Assert.Equal(" 1:2:8", Text("LabelTimeUsing"));

        AllMenuController.Instance.ShowOnScreenStuff(false);
        Do("wait 0.1");
        // ShowOnScreenStuff hides and restores both the info panel and the HUD.
        Assert.False(Shown("OnScreenInfoObject") || Shown("HUDControl"));
        AllMenuController.Instance.ShowOnScreenStuff(true);
        Do("wait 0.1");
        Assert.True(Shown("OnScreenInfoObject") && Shown("HUDControl"));
    }

    [Fact]
    public void NoAdIsServedAndEscapeQuitsSavingThePreferences()
    {
        // A fresh temp file per run; Start points the preferences at it.
        string path = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".prefs.json");
        Commands.Start(path);
        ToMainMenu();
        Do("wait 4\nclick MainMenu MenuScore");
        Assert.True(Shown("theScoreHelp"));
        // Escape quits, and quitting saves the preferences, so the file holds the new-feature
        // flag.
        Assert.Contains("[Application] Quit", Do("key Escape"));
        Assert.True(Host.Quit);
        Assert.Contains("HasShowNewFeature", File.ReadAllText(path));
        File.Delete(path);
    }

    [Fact]
    public void TheRatePopupAnsweredRatedThanksAndStoresIt()
    {
        StartGame("MenuDummy");
        GameManager.Instance.PopupRateMe();
        // Answering LATER prints no thanks and stores nothing; RATED prints the thanks and stores
        // RATED as 1.
        Assert.DoesNotContain("Thanks", Do("answer LATER"));
        Assert.Equal(0, PlayerPrefs.GetInt("RATED"));
        GameManager.Instance.PopupRateMe();
        Assert.Contains("[IOSNative] Thanks!: Thanks for your rate,Enjoy!", Do("answer RATED"));
        Assert.Equal(1, PlayerPrefs.GetInt("RATED"));
    }

    [Fact]
    public void TheFreeLevelMenuOffersTheUpgradeAndTheWayBack()
    {
        StartGame("MenuMission", "MenuEasy");
        AllMenuController.Instance.ShowMenu(MENU.LEVELFREE);
        Do("wait 0.1");
        Assert.True(Shown("MenuLevelFree"));
        // The free level menu keeps its rate-me button inactive.
        Assert.False(Find.Child("MenuLevelFree", "ButtonRateMe").activeSelf);
        Assert.Contains("[OpenURL] market://details?id=", Do("click MenuLevelFree UpgradeToPro"));
        Do("click MenuLevelFree MainMenu\nwait 1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
