// The rules the jobs rest on, run in the example's level scene.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs the game's rules end to end: each test starts a scene by pressing menu buttons by name,
/// then asserts on the pools, waypoint routes, labels and saved PlayerPrefs. Tests steer play with
/// Do command strings ("press", "wait", "drag") and poll with WaitFor until a condition holds or
/// its time limit passes. SavedMission writes mission keys into PlayerPrefs before pressing the
/// continue path, so a mission test starts at a chosen level and wave. State is read only after
/// waits, because it changes as game time runs.
/// </summary>
public class RuleTests : Game
{
    /// <summary>
    /// The reach value packs the start point; the asserts below show 1114 opening as "Level 1 Wave
    /// 14" and being followed by 1201 for "Level 2 Wave 1". The seconds value is stored as
    /// M_TIMETAKEN, and later tests expect it to grow by the time played.
    /// </summary>
    void SavedMission(int reach, float seconds = 0f)
    {
        PlayerPrefs.SetInt("M_LEVELREACH", reach);
        PlayerPrefs.SetInt("MISSION_GAMEOVER", 9);
        PlayerPrefs.SetFloat("M_TIMETAKEN", seconds);
        StartGame("MenuMission", "MemuContinue");
    }

    [Fact]
    public void TheWaveListHoldsFourteenWavesFromManySheepToManyWolves()
    {
        StartGame("MenuEndless", "MenuHard");
        // The list is cast to WaveSetting so its numSheep, numWolf and totalWolf fields can be
        // read.
        var waves = GameManager.Instance.Currentlevelmanager.waveList.Cast<WaveSetting>().ToList();
        Assert.Equal(14, waves.Count);
        Assert.Equal((4, 1, 5), (waves[0].numSheep, waves[0].numWolf, waves[0].totalWolf));
        Assert.Equal((2, 4, 20), (waves[8].numSheep, waves[8].numWolf, waves[8].totalWolf));
        Assert.Equal((1, 5, 25), (waves[13].numSheep, waves[13].numWolf, waves[13].totalWolf));
        // On hard, the sheep label shows 1 even though the first wave lists 4 sheep.
        Assert.Equal("1", Text("LabelSheepLiving"));
    }

    [Fact]
    public void RoutesBranchFromTheStartAndWrapAtTheirEnd()
    {
        StartGame("MenuDummy");
        WolvesManager wolves = Find.Child("Endless", "WolvesManager").GetComponent<WolvesManager>();
        SheepManager sheep = Find.Child("Endless", "SheepManager").GetComponent<SheepManager>();
        GameObject wolf = Wolves[0];
        WolfBehavior behavior = wolf.GetComponent<WolfBehavior>();
        // Forty calls from the start waypoint are made so that, if the branch varies between
        // calls, both first targets show up after Distinct.
        var firsts = Enumerable.Range(0, 40).Select(i =>
        {
            wolves.reachWayPoint(wolf, wolves.wayPointStart.gameObject);
            return behavior.target;
        }).Distinct().ToList();
        // Both sides are sorted by name, so the order of first appearance does not matter.
        Assert.Equal(new[] { wolves.wayPointsListA[0], wolves.wayPointsListB[0] }.OrderBy(t => t.name), firsts.OrderBy(t => t.name));
        // Reaching B[2] sends the wolf back to B[0], the wrap the test name refers to.
        wolves.reachWayPoint(wolf, wolves.wayPointsListB[2].gameObject);
        Assert.Same(wolves.wayPointsListB[0], behavior.target);
        wolves.reachWayPoint(wolf, wolves.wayPointsListA[0].gameObject);
        Assert.Same(wolves.wayPointsListA[1], behavior.target);
        // An object that is not a waypoint leaves the current target unchanged.
        wolves.reachWayPoint(wolf, Obj("Endless"));
        Assert.Same(wolves.wayPointsListA[1], behavior.target);

        // Sheep walk their list backwards: reaching A[1] targets A[0].
        sheep.reachWayPoint(Sheep[0], sheep.wayPointsListA[1].gameObject);
        Assert.Same(sheep.wayPointsListA[0], Sheep[0].GetComponent<SheepBehavior>().target);
    }

    [Fact]
    public void TheAnimalPoolReusesHiddenAnimalsAndAutoAimGoesRound()
    {
        StartGame("MenuDummy");
        AnimalPool pool = AnimalPool.Instance;
        // With no wolf active, auto-aim has nothing to return.
        Assert.Null(pool.FindNextTarget());
        var made = Wolves.Select(w => pool.FakeCreateWolf(Vector3.zero, Quaternion.identity)).ToList();
        Assert.Equal(Wolves, made);
        // Once every pooled wolf is in use, the pool returns null instead of creating more.
        Assert.Null(pool.FakeCreateWolf(Vector3.zero, Quaternion.identity));
        pool.HideAllWolves();
        // After hiding, the pool hands out the first wolf again.
        Assert.Same(Wolves[0], pool.FakeCreateWolf(Vector3.zero, Quaternion.identity));
        pool.FakeCreateWolf(Vector3.zero, Quaternion.identity);
        pool.FakeCreateWolf(Vector3.zero, Quaternion.identity);
        // Targeting steps round the three live wolves starting after index 0: 1, 2, then wraps to
        // 0 and 1.
        Assert.Equal(new[] { Wolves[1], Wolves[2], Wolves[0], Wolves[1] }, Enumerable.Range(0, 4).Select(i => pool.FindNextTarget()));
        Assert.Equal(3, pool.CheckLiveWolfNum());
    }

    [Fact]
    public void TheBulletPoolGoesRoundItsRingAndHidesHitMarks()
    {
        StartGame("MenuDummy");
        BulletPool pool = BulletPool.Instance;
        // Bullets come from the ring starting at index 1 and wrap after index 2.
        Assert.Equal(new[] { 1, 2, 0, 1 }, Enumerable.Range(0, 4).Select(i => System.Array.IndexOf(pool.bulletpool, pool.FakeInstantBullet(Vector3.zero, Quaternion.identity))));
        GameObject mark = pool.FakeInstantBulletHitGround(Vector3.one, Quaternion.identity, 1f);
        Assert.Same(pool.HitGroundpool[1], mark);
        // The mark was given a 1 second life, so it is still shown at 0.9 s and hidden by 1.1 s.
        Do("wait 0.9");
        Assert.True(mark.activeSelf);
        Do("wait 0.2");
        Assert.False(mark.activeSelf);
    }

    [Fact]
    public void AHardWolfTakesTwoHitsStaggeringAtTheFirst()
    {
        StartGame("MenuEndless", "MenuHard");
        // On hard, auto-aim is unavailable, so the wolf must be aimed at by hand.
        Assert.Contains("BTAutoAim is hidden", Do("press BTAutoAim"));
        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() > 0, 10));
        Do("press BTHoldBreath\nwait 0.1");
        GameObject wolf = Wolves.First(w => AnimalPool.Instance.FakeIsActiveWolf(w));
        Status status = wolf.GetComponent<Status>();
        Assert.Equal(200, status.hp);
        Transform aim = Obj("GunHanddle").transform;
        for (int shot = 1; shot <= 3; shot++)
        {
            // Each angle gap is wrapped into [-180, 180) so the drag takes the short way round:
            // want.y 10 and now.y 350 give Repeat(-160, 360) - 180 = 20.
            Vector3 want = Quaternion.LookRotation(wolf.transform.position - aim.position).eulerAngles, now = aim.eulerAngles;
            float yaw = Mathf.Repeat(want.y - now.y + 180f, 360f) - 180f, pitch = Mathf.Repeat(want.x - now.x + 180f, 360f) - 180f;
            // The test assumes 0.25 degrees per drag unit, with pitch inverted; the invariant
            // culture keeps a '.' decimal point in the command.
            Do("drag " + (yaw / 0.25f).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + (-pitch / 0.25f).ToString(System.Globalization.CultureInfo.InvariantCulture) + "\npress BTFire");
            // Each hit takes 100, so 200 hp drops to 100 and then 0; the third shot hits an
            // already dead wolf.
            Assert.Equal(shot == 1 ? 100 : 0, status.hp);
            if (shot == 1) Assert.Equal("getHit", wolf.GetComponent<Animation>().clip);
        }
        Assert.Equal("1", Text("LabelWolvesKilled"));
        // All three shots count as hits, including the one on the dead wolf.
        Assert.Equal(3, PlayerPrefs.GetInt("GUN_HITS"));
    }

    [Fact]
    public void AMissionContinuedAtItsLastWavePlaysItThenTheNextLevelAtItsNewGunPosition()
    {
        SavedMission(1114);
        Assert.Equal("Level 1\n Wave 14", Text("theLabel"));
        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() > 0, 5));
        Assert.Equal("1", Text("LabelSheepLiving"));
        Assert.True(WaitFor(() => { Hunt(1); return Shown("Mission2"); }, 120));
        Assert.Equal("Gun Position Has Been Changed! \n\nLevel 2\n Wave 1", Text("theLabel"));
        Assert.Equal(1201, PlayerPrefs.GetInt("M_LEVELREACH"));
        Do("wait 1");
        // One second after the next level starts, the gun sits at that level's gunPos.
        Assert.Equal(Obj("Mission2").transform.Find("gunPos").position, Obj("GunHanddle").transform.position);
    }

    [Fact]
    public void ClearingTheLastLevelShowsTheEndMenuAtThatLevel()
    {
        SavedMission(1314, 100f);
        Assert.True(WaitFor(() => { Hunt(1); return Shown("Label_GameEnd"); }, 120));
        // Saved time is the seeded 100 s plus the time since the level loaded, allowing 0.2 s of
        // lag.
        Assert.InRange(PlayerPrefs.GetFloat("M_TIMETAKEN"), 100f + Time.timeSinceLevelLoad - 0.2f, 100f + Time.timeSinceLevelLoad);
        Assert.True(Shown("Mission3"));
        Assert.Equal("Level 1-3-14", Find.Text("MenuLevel", "LabelLevel"));
        Assert.Equal(1314, PlayerPrefs.GetInt("M_LEVELREACH"));
    }

    [Fact]
    public void TheOverMenuShowsTheMissionTimeOnce()
    {
        SavedMission(1101, 100f);
        Assert.True(WaitFor(() => { Hunt(1); return Text("theLabel") == "Level 1\n Wave 2"; }, 60));
        Assert.True(WaitFor(() => Shown("Label_GameOver"), 600));
        float played = Time.timeSinceLevelLoad;
        Assert.InRange(PlayerPrefs.GetFloat("M_TIMETAKEN"), 100f + played - 0.2f, 100f + played);
        // The label reads as hh:mm:; 130 s in all gives "00:02:". The fixed "0" only fits totals
        // under ten minutes.
        Assert.Equal("00:0" + (int)((100 + played) / 60) + ":", Find.Text("MenuLevel", "LabelTimeTaken").Substring(0, 6));
        Assert.Contains("TIMETAKEN: " + Find.Text("MenuLevel", "LabelTimeTaken"), PlayerPrefs.GetString("MISSION1"));
    }

    [Fact]
    public void ATagJustInsideAnyEdgeStaysWithinTheClamp()
    {
        StartGame("MenuEndless", "MenuEasy");
        Assert.True(WaitFor(() => AnimalPool.Instance.CheckLiveWolfNum() > 0, 10));
        Do("press BTHoldBreath\nwait 0.1");
        GameObject wolf = Wolves.First(w => AnimalPool.Instance.FakeIsActiveWolf(w));
        AnimalTagControl tag = Host.Objects.Select(g => g.GetComponent<AnimalTagControl>()).First(t => t != null && t.theAnimal == wolf);
        Camera eye = Camera.main;
        foreach (float x in new[] { 0.05f, 0.95f })
        {
            // The wolf is placed at 5% and then 95% of the screen width, 30 units from the camera.
            wolf.transform.position = eye.ViewportToWorldPoint(new Vector3(x, 0.5f, 30f));
            Do("wait 0.04");
            float edge = x < 0.5f ? 0.1f : 0.9f;
            // The tag is expected to be clamped to 0.1 or 0.9 of the width, within 0.02.
            Assert.InRange(eye.WorldToViewportPoint(tag.transform.position).x, edge - 0.02f, edge + 0.02f);
        }
    }
}
