using UnityEngine;
using Xunit;

public class DataEndlessTests
{
    public DataEndlessTests() { Host.Reset(); }

    [Fact]
    public void TotalsAreKeptPerDifficultyAndShownWithTheRun()
    {
        var data = new DataEndless();
        data.DifficultySetting = (int)DIFFICULTY.NORMAL;
        data.WolfKilled = 3;
        data.TimeTaken = 3725.9f;
        data.SumUpEndLessData();
        data.WolfKilled = 2;
        Assert.Equal(3, data.NMWolfKilled);
        Assert.Equal(0, data.ESWolfKilled);
        Assert.Equal("5", data.TextGetDataByType(DATATYPE.WOLF, true));
        Assert.Equal("2", data.TextGetDataByType(DATATYPE.WOLF, false));
        string text;
        Assert.Equal("01:02:05", data.TextTimeTaken(ENDLESSMODE.NORMAL, out text));
    }
}
