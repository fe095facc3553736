// The stored data's rules: DataEndless, DataMission, DataSetting and the score logs.
using UnityEngine;
using Xunit;

public class DataTests
{
    public DataTests() { Host.Reset(); }

    [Fact]
    public void EndlessTotalsAreKeptPerDifficultyAndShownWithTheRun()
    {
        var data = new DataEndless();
        data.DifficultySetting = (int)DIFFICULTY.NORMAL;
        data.WolfKilled = 3;
        data.TimeTaken = 3725.9f;
        // Summing adds the run's 3 kills to the Normal total only, so NM holds 3 and ES stays 0;
        // with a new run of 2, the shown total is 3 + 2 = 5 and the run alone gives 2.
        data.SumUpEndLessData();
        data.WolfKilled = 2;
        Assert.Equal(3, data.NMWolfKilled);
        Assert.Equal(0, data.ESWolfKilled);
        Assert.Equal("5", data.TextGetDataByType(DATATYPE.WOLF, true));
        Assert.Equal("2", data.TextGetDataByType(DATATYPE.WOLF, false));
        string text;
        // The fraction of 3725.9 s is dropped: 3725 s is 1 h 2 min 5 s, and 90000 s shows as 25
        // hours, so hours are not wrapped at 24.
        Assert.Equal("01:02:05", data.TextTimeTaken(ENDLESSMODE.NORMAL, out text));
        data.NMTimeTaken = 90000f;
        Assert.Equal("25:00:00", data.TextTimeTaken(ENDLESSMODE.NORMAL, out text));
    }

    [Fact]
    public void EndlessResetClearsTheRunAndOnlyTheSelectedDifficulty()
    {
        var data = new DataEndless();
        data.ESWolfKilled = 3;
        data.DifficultySetting = (int)DIFFICULTY.HARD;
        data.HDGunHits = 4;
        data.GunShots = 7;
        // Reset zeroes the run and the totals of the difficulty named by DifficultySetting, here
        // Hard, while the Easy total survives.
        data.Reset();
        Assert.Equal(0, data.HDGunHits);
        Assert.Equal(0, data.GunShots);
        Assert.Equal(3, data.ESWolfKilled);
    }

    [Fact]
    public void EndlessGameOverAndHasPlayedReadTheirOwnFlags()
    {
        var data = new DataEndless();
        data.DifficultySetting = (int)DIFFICULTY.EASY;
        // HasPlayed is true only while a game of that difficulty is recorded and not over, and the
        // flags are kept per difficulty, so Normal still reads false.
        Assert.False(data.HasPlayed());
        data.SetGameOver(false);
        Assert.True(data.HasPlayed());
        Assert.False(data.GetGameOver());
        data.SetGameOver(true);
        Assert.False(data.HasPlayed());
        Assert.True(data.GetGameOver());
        data.DifficultySetting = (int)DIFFICULTY.NORMAL;
        Assert.False(data.HasPlayed());
    }

    [Fact]
    public void MissionReachIsPackedAndDefaultsToTheFirstWave()
    {
        var data = new DataMission();
        int scene, level, wave;
        data.GetLevelReach(out scene, out level, out wave);
        Assert.Equal((1, 1, 1), (scene, level, wave));
        // Reading the reach on empty preferences stores the default 1101, which packs scene 1,
        // level 1, wave 1 as scene*1000 + level*100 + wave; so 2, 3, 14 packs to 2314.
        Assert.Equal(1101, PlayerPrefs.GetInt("M_LEVELREACH"));
        data.SetLevelReach(2, 3, 14);
        Assert.Equal(2314, data.LevelReach);
        string text;
        Assert.Equal("Level 2-3-14", data.TextLevelReach(out text));
        data.TimeTaken = 3725f;
        Assert.Equal("01:02:05", data.TextTimeTaken(out text));
        Assert.False(data.HasPlayed());
        data.Reset();
        // Reset starts a mission, after which it counts as played.
        Assert.True(data.HasPlayed());
        data.SetGameOver(true);
        Assert.True(data.isGameOver());
    }

    [Fact]
    public void SettingsStartAtTheirDefaultsOnceAndKeepTheirFlags()
    {
        var data = new DataSetting();
        Assert.True(data.GetBulletEffect());
        // Flags are stored as 9 for on and 10 for off, and reading one on empty preferences writes
        // the default, on.
        Assert.Equal(9, PlayerPrefs.GetInt("ENABLE_BULLETEFFECTIVE"));
        data.Init();
        Assert.Equal(0.5f, data.Touch_MovingSpeed);
        data.Touch_MovingSpeed = 0.9f;
        data.SetDeathMotion(false);
        data.Init();
        Assert.Equal(0.9f, data.Touch_MovingSpeed);
        Assert.False(data.GetDeathMotion());
        Assert.Equal(10, PlayerPrefs.GetInt("ENABLE_DEATHMOTION"));
    }

    [Fact]
    public void ScoreLogsShiftAndDropTheOldest()
    {
        new GameObject("GameDataPlayerPrefs").AddComponent<GameDataPlayerPrefs>();
        ScoreDataPlayerPrefs scores = new GameObject("ScoreDataPlayerPrefs").AddComponent<ScoreDataPlayerPrefs>();
        // Five earlier endless lines; composing a new one puts it first and shifts the rest down,
        // so e1 moves to slot 2, e4 to slot 5 and e5 is dropped. Accuracy is 3 hits of 4 shots,
        // 75.0%.
        for (int i = 1; i <= 5; i++) PlayerPrefs.SetString("ENDLESS" + i, "e" + i);
        GameDataPlayerPrefs.Instance.dataEndless.ESGunShots = 4;
        GameDataPlayerPrefs.Instance.dataEndless.ESGunHits = 3;
        scores.ComposeEndlessScore(ENDLESSMODE.EASY, true);
        Assert.Contains("ACCURACY: 75.0% TIME:00:00:00 MODE:Easy", scores.Endless1);
        Assert.Equal(("e1", "e4"), (scores.Endless2, scores.Endless5));

        for (int i = 1; i <= 6; i++)
        {
            GameDataPlayerPrefs.Instance.dataMission.SetLevelReach(1, 1, i);
            // Wave 3 is composed with false and is not logged, so five lines remain, newest first
            // 6, 5, 4, 2, 1, putting wave 2 fourth and wave 1 fifth.
            scores.ComposeMissionNowScore(i != 3);
        }
        Assert.Contains("Level 1-1-6", scores.Mission1);
        Assert.Contains("Level 1-1-2", scores.Mission4);
        Assert.Contains("Level 1-1-1", scores.Mission5);
        Assert.DoesNotContain("1-1-3", scores.GetScoreString());
    }
}
