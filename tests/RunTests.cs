/*
 * Covers a run from the menu to the end screen: choosing controls, steering, distance and score,
 * segment spawning, pickups, rings, revive, pause, replay and unlocking the next world. Pickups
 * and rings are placed on the runner with Play.AtRunner and Play.Ring rather than steered into,
 * and results are read from labels, prefs and the game's singletons. Play.Level wipes the world
 * and prefs, while Host.Load alone reloads level 2 over the prefs already saved.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
    static GameStateControl.GameState State { get { return GameStateControl.Instance.mGameState; } }

    /// <summary>
    /// A fresh world has no control type saved, so Begin opens the choose screen; once Tilt is
    /// picked, a reload with Host.Load goes straight into the run.
    /// </summary>
    [Fact]
    public void FirstStartAsksForTheControlTypeAndALaterStartDoesNot()
    {
        Play.Level(2);
        Play.Do("wait 0.1", "click UI/Menu/Begin", "wait 0.5");
        Assert.True(Play.Shown("UI/Choose"));
        Assert.False(Play.Shown("UI/Menu"));
        Play.Do("click UI/Choose/Tilt", "wait 2.5");
        Assert.Equal(GameStateControl.GameState.gameRunning, State);
        Assert.True(InputControl.instance.chooseControl);
        Assert.True(Play.Shown("UI/Pause"));

        Host.Load(2);
        Play.Do("wait 0.1", "click UI/Menu/Begin", "wait 0.5");
        Assert.False(Play.Shown("UI/Choose"));
        Assert.Equal(GameStateControl.GameState.gameRunning, State);
        Assert.True(InputControl.instance.chooseControl);
    }

    [Fact]
    public void KeysTouchAndRemoteStickEachTurnTheRunnerRoundTheTube()
    {
        Play.Run();
        Transform runner = GameObject.FindWithTag("PlayerRun").transform;
        // Each entry is one steering input: key A, key D, a touch held half a second, and the
        // remote stick pushed and then centred.
        foreach (string[] steer in new[] { new[] { "hold A 0.5" }, new[] { "hold D 0.5" }, new[] { "touch 100", "wait 0.5", "untouch" }, new[] { "stick -1 0", "wait 0.5", "stick 0 0" } })
        {
            Vector3 before = runner.localPosition;
            Play.Do(steer);
            // sqrMagnitude above 100 means the runner moved more than 10 units. The next check
            // keeps its squared distance from its parent equal to the squared tube radius once
            // both are rounded to whole numbers.
            Assert.True((runner.localPosition - before).sqrMagnitude > 100, string.Join(",", steer));
            Assert.Equal(Levels.TubeRadius * Levels.TubeRadius, runner.localPosition.sqrMagnitude, 0);
        }
    }

    [Fact]
    public void DistanceAndScoreGrowWithTimeAndTheScoreIsMultiplied()
    {
        // Both pref sets are expected to give a factor of three: multiplier 3 with 0, and
        // multiplier 1 with 2.
        foreach (string[] saved in new[] { new[] { "beishu_CunChu_Num=3", "ChaoJiXingXing=0" }, new[] { "beishu_CunChu_Num=1", "ChaoJiXingXing=2" } })
        {
            Play.Run(saved);
            ObstaclIns.Instance.showTengMan = false;
            Play.Do("wait 10");
            int mishu = FenshuData.instance.this_Mishu;
            // Ten seconds give about ten metres a second; 98 to 103 metres with the factor of
            // three gives a score label of 294 to 309.
            Assert.InRange(mishu, 98, 103);
            Assert.Equal(mishu.ToString(), Play.Text("UI/Run/Distance"));
            Assert.Equal((mishu * 3).ToString(), Play.Text("UI/Run/Score"));
        }
    }

    /// <summary>
    /// At the start one segment marker is counted, with two copies each of Teng0 and XianDou
    /// active; after 3.5 s a second segment adds two more Teng0.
    /// </summary>
    [Fact]
    public void LeavingASegmentMarkerSpawnsTheSegmentAhead()
    {
        Play.Run();
        Assert.Equal(1, ObstaclIns.Instance.pointsLength);
        Assert.Equal(2, ActiveCopies("Teng0"));
        Assert.Equal(2, ActiveCopies("XianDou"));
        Play.Do("wait 3.5");
        Assert.Equal(2, ObstaclIns.Instance.pointsLength);
        Assert.Equal(4, ActiveCopies("Teng0"));
    }

    /// <summary>
    /// Counts root objects with that name whose own active flag is set; the state of a parent is
    /// not considered.
    /// </summary>
    static int ActiveCopies(string name)
    {
        int n = 0;
        foreach (GameObject go in Host.Roots()) if (go.name == name && go.activeSelf) n++;
        return n;
    }

    [Fact]
    public void BeansDoubleBeansAndGemsArePickedUp()
    {
        Play.Run();
        ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.xianDouObj));
        Play.Do("wait 0.1");
        // A plain bean adds 1 and a double bean adds 2, so the label goes from 1 to 3.
        Assert.Equal("1", Play.Text("UI/Run/Beans"));
        ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.xiandouShuangBeiObj));
        Play.Do("wait 0.1");
        Assert.Equal("3", Play.Text("UI/Run/Beans"));
        GameObject gem = Play.AtRunner(RunPoolingSystem.Instance.zuanshiObj);
        ObstaclIns.Instance.xiandouInNow.Add(gem);
        Play.Do("wait 0.1");
        // The gem adds 1 to this run and the all-time counter reads 5; the gem also leaves the
        // tracked list and is deactivated.
        Assert.Equal(1, DataCost.instance.this_ZuanShi_Num);
        Assert.Equal(5, DataCost.instance.all_ZuanShi_Num);
        Assert.DoesNotContain(gem, ObstaclIns.Instance.xiandouInNow);
        Assert.False(gem.activeSelf);
    }

    [Fact]
    public void ARingEndsTheRunWithTheReviveCountdownThenTheEndScreenAndSavesTotals()
    {
        Play.Run();
        ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.zuanshiObj));
        Play.Do("wait 0.1");
        // The ring ends the run but shows the revive countdown first: after one second its slider
        // is between 0.6 and 0.8, and within four seconds the lose screen has replaced it.
        Play.Ring();
        Assert.Equal(GameStateControl.GameState.gameOver, State);
        Assert.True(Play.Shown("UI/Revive"));
        Assert.False(Play.Shown("UI/Pause"));
        Play.Do("wait 1");
        Assert.InRange(GameOverData.instance.fuhuoSlider.value, 0.6f, 0.8f);
        Play.Do("wait 3");
        Assert.False(Play.Shown("UI/Revive"));
        Assert.True(Play.Shown("UI/Over"));
        Assert.True(Play.Shown("UI/Over/Lose"));
        Assert.False(Play.Shown("UI/Run"));
        string mishu = FenshuData.instance.this_Mishu.ToString();
        Assert.Equal(mishu, Play.Text("UI/Over/Distance"));
        Assert.Equal("1", Play.Text("UI/Over/Diamonds"));
        // The run's gem was added to the saved diamonds, which read 6 afterwards.
        Assert.Equal(6, PlayerPrefs.GetInt("zuanshiCost"));
        // The ten saved statistics after this run, with m the distance, read 1_m_0_1_m_1_m_0_1_m.
        Assert.Equal("1_" + mishu + "_0_1_" + mishu + "_1_" + mishu + "_0_1_" + mishu, PlayerPrefs.GetString("runZhuangTaiStr"));
        Assert.Equal("begin", SoundControl.instance.musicSource.clip.name);
    }

    [Fact]
    public void ReviveSpendsADiamondAndTheRunGoesOn()
    {
        Play.Run();
        Play.Ring();
        float mishu = FenshuData.instance.this_Mishu;
        // Reviving takes the saved diamonds from 5 to 4 and resumes the run; the 4.5 s waited
        // since add about 40 to the distance, and no end screen appears.
        Play.Do("click UI/Revive", "wait 0.5");
        Assert.Equal(GameStateControl.GameState.gameRunning, State);
        Assert.Equal(4, PlayerPrefs.GetInt("zuanshiCost"));
        Assert.False(Play.Shown("UI/Revive"));
        Assert.True(Play.Shown("UI/Pause"));
        Play.Do("wait 4");
        Assert.False(Play.Shown("UI/Over"));
        Assert.InRange(FenshuData.instance.this_Mishu - mishu, 38, 42);
    }

    [Fact]
    public void ReviveWithoutDiamondsFreezesTimeUntilTheBuyPromptCloses()
    {
        // With no diamonds, revive opens the buy prompt with time stopped, so the countdown stands
        // still through five seconds. Back returns to the game-over state, and the end screen then
        // follows.
        Play.Run("zuanshiCost=0");
        Play.Ring();
        Play.Do("click UI/Revive", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(GameStateControl.GameState.buyZuanShiWhenGameOver, State);
        Assert.True(Play.Shown("UI/NotEnough"));
        Play.Do("wait 5");
        Assert.False(Play.Shown("UI/Over"));
        Play.Do("click UI/NotEnough/Back");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(GameStateControl.GameState.gameOver, State);
        Assert.False(Play.Shown("UI/NotEnough"));
        Play.Do("wait 4");
        Assert.True(Play.Shown("UI/Over"));
    }

    [Fact]
    public void TheEndScreenReplaysGoesBackToTheMenuAndTheExitDialogQuits()
    {
        Play.Run();
        Play.Ring();
        Play.Do("wait 4", "click UI/Over/Replay", "wait 0.5");
        Assert.Equal(GameStateControl.GameState.gameRunning, State);
        Assert.True(Play.Shown("UI/Run"));
        Assert.False(Play.Shown("UI/Over"));
        // Integer division by 10 gives 0 only for a distance below 10, so replay started a fresh
        // run.
        Assert.Equal(0, FenshuData.instance.this_Mishu / 10);
        Play.Ring();
        Play.Do("wait 4", "click UI/Over/Menu", "wait 0.5");
        Assert.True(Play.Shown("UI/Menu"));
        Assert.Equal(GameStateControl.GameState.gameBegin, State);
        // From the menu, the remote's 109 opens the exit dialog, and Quit sets Host.quitting.
        Play.Do("remote 109");
        Assert.True(Play.Shown("UI/Exit"));
        Play.Do("click UI/Exit/Quit");
        Assert.True(Host.quitting);
    }

    [Fact]
    public void PauseFreezesTheRunAndContinueResumesIt()
    {
        Play.Run();
        ObstaclIns.Instance.showTengMan = false;
        // Pausing stops time, so the distance holds through two seconds. After Continue, one
        // second adds 8 to 12; Back on the pause panel then goes to the menu with time running.
        Play.Do("wait 2", "click UI/Pause", "wait 0.5");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("UI/PausePanel"));
        int mishu = FenshuData.instance.this_Mishu;
        Play.Do("wait 2");
        Assert.Equal(mishu, FenshuData.instance.this_Mishu);
        Play.Do("click UI/PausePanel/Continue", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("UI/PausePanel"));
        Assert.InRange(FenshuData.instance.this_Mishu - mishu, 8, 12);
        Play.Do("click UI/Pause", "wait 0.5", "click UI/PausePanel/Back");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Shown("UI/Menu"));
    }

    [Fact]
    public void PassingTheDistanceUnlocksTheNextWorldBehindTheGateAndItsFlash()
    {
        Play.Run();
        // Lowering timeBeginRun by 240 is enough for world 1 to be reached and saved as unlocked
        // within 0.1 s, with canNotIns set until the change-over ends.
        FenshuData.instance.timeBeginRun -= 240;
        Play.Do("wait 0.1");
        Assert.Equal(1, ShijiDate.instance.shijieNow);
        Assert.Equal(1, PlayerPrefs.GetInt("shijieJieSuo"));
        Assert.True(ObstaclIns.Instance.canNotIns);
        // Eight seconds later spawning is allowed again, world 1's object and music replace world
        // 0's, and Gate sits at the world origin; four more seconds hide the flash.
        Play.Do("wait 8");
        Assert.False(ObstaclIns.Instance.canNotIns);
        Assert.True(Play.Shown("Shijie1"));
        Assert.False(Play.Shown("Shijie0"));
        Assert.Equal("shijie1", SoundControl.instance.musicSource.clip.name);
        Assert.Equal(0, Program.Find("Gate").transform.position.sqrMagnitude);
        Play.Do("wait 4");
        Assert.False(Play.Shown("UI/Flash"));
    }
}
