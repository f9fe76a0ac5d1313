using UnityEngine;
using Xunit;

public class RunTests : GameTest
{
    [Fact]
    public void WinTriggerEndsTheRunAndCountsTheLevel()
    {
        GameObject me = StartL1();
        Assert.Equal(GameConst.GameState.GameRuning, LevelManager.Instance.gameState);
        EngineHost.StepSeconds(0.5f);
        Assert.True(me.transform.position.y > 0);

        Find("WinTrigger").SendMessage("OnTriggerEnter2D", me.GetComponent<Collider2D>());

        Assert.Equal(GameConst.GameState.GameOver, LevelManager.Instance.gameState);
        Assert.Equal(1, Data_Util.GetLevelData("L1").FinishCount);
        Assert.Equal("L1", Global.lastBattleLevelName);
        Assert.True(Find("WinTrigger/winEff").activeSelf);
    }
}
