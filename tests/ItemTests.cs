/*
 * Drives the timed items during a run: each test seeds the saved item counts, starts a run and
 * clicks item buttons, then places beans or rings on the runner and checks counts, timers, speed
 * and game state. All tests share the game's static instances, so the assembly attribute in
 * Play.cs keeps them from running in parallel.
 */
using UnityEngine;
using Xunit;

public class ItemTests
{
    /// <summary>
    /// counts is six underscore-separated numbers, one for each item button 0 to 5, saved as
    /// daoju_CunChu_Num before the run starts.
    /// </summary>
    static void RunWithItems(string counts)
    {
        Play.Run("daoju_CunChu_Num=" + counts);
    }

    static void Bean()
    {
        // Adding the copy to xiandouInNow and waiting 0.1 s lets the runner pick it up, as the
        // bean count checks after each call show.
        ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.xianDouObj));
        Play.Do("wait 0.1");
    }

    [Fact]
    public void EachItemWorksWhileItsTimerRuns()
    {
        RunWithItems("1_1_1_1_1_0");
        ObstaclIns.Instance.showTengMan = false;
        Play.Do("click UI/Run/Items/4", "click UI/Run/Items/2", "click UI/Run/Items/1", "wait 1");
        Assert.Equal("0", Play.Text("UI/Run/Items/1/Count"));
        // Each click spent one of that item, so 1_1_1_1_1_0 with items 4, 2 and 1 used becomes
        // 1_0_0_1_0_0.
        Assert.Equal("1_0_0_1_0_0", PlayerPrefs.GetString("daoju_CunChu_Num"));
        // The timers are expected at x 100, 200 and 300 in item order 1, 2, 4, not in the 4, 2, 1
        // click order; the values are compared after rounding to one decimal place.
        for (int i = 0; i < 3; i++)
            Assert.Equal(100 * (i + 1), Program.Find("UI/Run/Timers/" + new[] { 1, 2, 4 }[i]).transform.localPosition.x, 1);
        Assert.Equal("18", Play.Text("UI/Run/Timers/1/Seconds"));
        Bean();
        // While the clicked items run, one bean raises the count from 1 to 2.
        Assert.Equal(2, DataCost.instance.this_XianDou_Num);
        Assert.InRange(FenshuData.instance.daojuFenshuTemp, 9, 12);
        Assert.InRange(FenshuData.instance.daojuMiShuTemp, 9, 12);
        Play.Do("wait 20");
        Assert.False(JiNengShow.instance.jinengShow[1]);
        Bean();
        // After the 20-second wait the same bean adds only one, taking the count from 2 to 3.
        Assert.Equal(3, DataCost.instance.this_XianDou_Num);
        int bonus = FenshuData.instance.daojuMiShuTemp;
        Play.Do("wait 1");
        // The distance bonus has stopped growing by now: it is unchanged one second later.
        Assert.Equal(bonus, FenshuData.instance.daojuMiShuTemp);

        // Turned back on so the test can see item 3 clear it and then set it again when its time
        // is up.
        ObstaclIns.Instance.showTengMan = true;
        Play.Do("click UI/Run/Items/3", "wait 1");
        Assert.Equal(1000, SWS.splineMove.Instance.speed);
        Assert.True(Play.Shown("Player/Pet"));
        Assert.False(ObstaclIns.Instance.showTengMan);
        // While item 3 runs, a ring leaves the run going; eleven seconds later speed is back to
        // 360.
        Play.Ring();
        Assert.Equal(GameStateControl.GameState.gameRunning, GameStateControl.Instance.mGameState);
        Play.Do("wait 11");
        Assert.Equal(360, SWS.splineMove.Instance.speed);
        Assert.True(ObstaclIns.Instance.showTengMan);

        Play.Do("click UI/Run/Items/0");
        Play.Do("wait 5");
        // No bean is placed here, yet the count must pass 3 within five seconds of clicking item
        // 0.
        Assert.True(DataCost.instance.this_XianDou_Num > 3);
    }

    /// <summary>
    /// Two shields are saved. A second click while the first is up spends nothing and leaves 1; the
    /// first ring is absorbed and clears the shield flag, and the second ends the run.
    /// </summary>
    [Fact]
    public void TheShieldAbsorbsOneHit()
    {
        RunWithItems("0_0_0_0_0_2");
        Play.Do("click UI/Run/Items/5", "click UI/Run/Items/5");
        Assert.Equal("1", Play.Text("UI/Run/Items/5/Count"));
        Play.Ring();
        Assert.Equal(GameStateControl.GameState.gameRunning, GameStateControl.Instance.mGameState);
        Assert.False(JiNengShow.instance.jinengShow[5]);
        Play.Ring();
        Assert.Equal(GameStateControl.GameState.gameOver, GameStateControl.Instance.mGameState);
    }

    /// <summary>
    /// With every count at 0, clicking item 2 stops time on the buy prompt instead of starting the
    /// item; Back restores time scale 1 and the running state without showing the revive screen.
    /// </summary>
    [Fact]
    public void AnItemWithNoneLeftPausesTheRunOnTheBuyPrompt()
    {
        RunWithItems("0_0_0_0_0_0");
        Play.Do("click UI/Run/Items/2");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(GameStateControl.GameState.buyDaojuDuringPlayGame, GameStateControl.Instance.mGameState);
        Assert.True(Play.Shown("UI/NotEnough"));
        Assert.False(JiNengShow.instance.jinengShow[2]);
        Play.Do("click UI/NotEnough/Back");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameStateControl.GameState.gameRunning, GameStateControl.Instance.mGameState);
        Assert.False(Play.Shown("UI/Revive"));
    }
}
