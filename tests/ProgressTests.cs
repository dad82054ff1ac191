/*
 * Checks what a run leaves in saved progress: achievements and the score multiplier, the
 * statistics tab, and story stages with their missions and unlocks. Each test plays through the
 * Play helpers and then reloads level 2 with Host.Load, which keeps the saved prefs, to read the
 * menu and shop screens.
 */
using UnityEngine;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void AnAchievementWonAtTheEndOfARunRaisesTheMultiplierOnceAndShowsOnItsScreen()
    {
        // Ten saved statistics with the seventh at 49990. A run of about 1.5 s, ended by a ring
        // and followed by 4 s of end screen, is expected to win the first of the sixteen
        // achievements.
        Play.Run("runZhuangTaiStr=1_0_0_0_0_0_49990_0_0_0");
        Play.Do("wait 1.5");
        Play.Ring();
        Play.Do("wait 4");
        Assert.Equal("1_0_0_0_0_0_0_0_0_0_0_0_0_0_0_0", PlayerPrefs.GetString("tiaoZhanJudge"));
        // The multiplier becomes 2, and running the achievement check again leaves it at 2, so a
        // won achievement counts once.
        Assert.Equal(2, PlayerPrefs.GetInt("beishu_CunChu_Num"));
        ChengJiuDate.instance.JudgeDate();
        Assert.Equal(2, PlayerPrefs.GetInt("beishu_CunChu_Num"));
        Host.Load(2);
        Play.Do("wait 0.1", "click UI/Menu/Shop", "wait 0.5", "click UI/Shop/Tabs/5");
        // The show command's printed output is searched for each achievement's won marker.
        string shown = Play.Printed("show UI/Shop/Achievements");
        Assert.Contains("UI/Shop/Achievements/0/Won", shown);
        Assert.DoesNotContain("UI/Shop/Achievements/1/Won", shown);
    }

    [Fact]
    public void TheStatisticsScreenShowsARunsGemsAndTotals()
    {
        Play.Run();
        ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.zuanshiObj));
        Play.Do("wait 0.1");
        Play.Ring();
        Play.Do("wait 4");
        Host.Load(2);
        Play.Do("wait 0.1", "click UI/Menu/Shop", "wait 0.5", "click UI/Shop/Tabs/4");
        // Rows 0, 3, 5 and 8 match the fields that are 1 in the saved statistics after one run
        // with one gem, which RunTests reads as 1_m_0_1_m_1_m_0_1_m.
        Assert.Equal("1", Play.Text("UI/Shop/Status/0/Value"));
        Assert.Equal("1", Play.Text("UI/Shop/Status/3/Value"));
        Assert.Equal("1", Play.Text("UI/Shop/Status/5/Value"));
        Assert.Equal("1", Play.Text("UI/Shop/Status/8/Value"));
        // 6 matches the saved diamonds that RunTests expects after a run with one gem.
        Assert.Equal("6", Play.Text("UI/Menu/Diamonds"));
    }

    [Fact]
    public void AStoryStageShowsItsMissionIsWonAndUnlocksTheNextStage()
    {
        Play.Open("Story");
        Assert.False(Play.Shown("UI/Menu"));
        // Stage 1 is still locked, so clicking it shows no task.
        Play.Do("click UI/Story/Stages/1");
        Assert.False(Play.Shown("UI/Story/Task"));
        Play.Do("click UI/Story/Stages/0", "wait 0.5");
        Assert.Equal(TaskControl.instance.juqingInfo[0], Play.Text("UI/Story/Task/Info"));
        Play.Do("click UI/Story/Task/Go", "wait 0.5");
        Assert.False(Play.Shown("UI/Story"));
        // With no control type saved, Go leads to the choose screen first.
        Assert.True(Play.Shown("UI/Choose"));
        Play.Do("click UI/Choose/Touch", "wait 0.5");
        // Ten beans complete stage 0's mission, winning the run and saving maxlevel 1.
        for (int i = 0; i < 10; i++)
        {
            ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.xianDouObj));
            Play.Do("wait 0.1");
        }
        Assert.Equal(GameStateControl.GameState.gameWon, GameStateControl.Instance.mGameState);
        Assert.True(Play.Shown("UI/Over/Won"));
        Assert.Equal(1, PlayerPrefs.GetInt("maxlevel"));
        Play.Do("click UI/Over/Replay", "wait 0.5");
        Assert.True(Play.Shown("UI/Story"));
        // Back on the story screen, stage 1's collider is on and stage 2's is off; the unlock is
        // read this way.
        Assert.True(Program.Find("UI/Story/Stages/1").collider.enabled);
        Assert.False(Program.Find("UI/Story/Stages/2").collider.enabled);
    }

    [Fact]
    public void StageTwelveIsWonWithTheThreeGemsItsMissionAsksFor()
    {
        // maxlevel 12 makes stage 12 clickable, and the saved control type skips the choose
        // screen; three gems then win and raise maxlevel to 13.
        Play.Open("Story", "maxlevel=12", "control_CunChu_Num=1");
        Play.Do("click UI/Story/Stages/12", "wait 0.5", "click UI/Story/Task/Go", "wait 0.5");
        for (int i = 0; i < 3; i++)
        {
            ObstaclIns.Instance.xiandouInNow.Add(Play.AtRunner(RunPoolingSystem.Instance.zuanshiObj));
            Play.Do("wait 0.1");
        }
        Assert.Equal(GameStateControl.GameState.gameWon, GameStateControl.Instance.mGameState);
        Assert.Equal(13, PlayerPrefs.GetInt("maxlevel"));
    }
}
