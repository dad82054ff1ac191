/*
 * Checks world switching by moving the run start back so the distance reaches each threshold in
 * jiesuoMishuAlready. That array holds multiples of 2400, and each crossed threshold is raised by
 * 14400 for the next lap. Six switches wrap back to world 0, and a replay restores the first
 * thresholds. A last test checks that the obstacle spawner keeps three generations and recycles
 * the oldest.
 */
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void EachWorldEndsAtItsThresholdAndTheLastWrapsBackToWorldZero()
    {
        Play.Open("Story", "shijieJieSuo=5", "control_CunChu_Num=1");
        Play.Do("click UI/Story/Stages/0", "wait 0.5", "click UI/Story/Task/Go", "wait 0.5");
        Assert.Equal("shijie0", SoundControl.instance.musicSource.clip.name);
        for (int next = 1; next <= 6; next++)
        {
            int threshold = ChangJingControl.instance.jiesuoMishuAlready[next - 1];
            Assert.Equal(2400 * next, threshold);
            // Subtracts (threshold - 2 - this_Mishu) / 10 from timeBeginRun, e.g. 239.8 for
            // threshold 2400 from 0, leaving the run just short of the threshold. So 0.01 s later
            // the world hasn't changed, but after another 0.4 s it has.
            FenshuData.instance.timeBeginRun -= (threshold - 2 - FenshuData.instance.this_Mishu) / 10f;
            Play.Do("wait 0.01");
            Assert.Equal(next - 1, ShijiDate.instance.shijieNow);
            Play.Do("wait 0.4");
            Assert.Equal(next % 6, ShijiDate.instance.shijieNow);
            Assert.True(ObstaclIns.Instance.canNotIns);
            Play.Do("wait 8");
            // After 8 s the new world's object is shown and its music clip is playing.
            Assert.True(Play.Shown("Shijie" + next % 6));
            Assert.Equal("shijie" + next % 6, SoundControl.instance.musicSource.clip.name);
        }
        Assert.Equal(5, PlayerPrefs.GetInt("shijieJieSuo"));
        // 2400 + 14400: the first threshold is raised by 6 × 2400 for the next lap.
        Assert.Equal(2400 + 14400, ChangJingControl.instance.jiesuoMishuAlready[0]);
    }

    [Fact]
    public void AnUnlockRaisesTheWorldLeftForItsNextLapAndAReplayStartsFromTheFirstThresholds()
    {
        Play.Run();
        for (int next = 1; next <= 6; next++)
        {
            // Without the 2 held back, the threshold itself is reached.
            FenshuData.instance.timeBeginRun -= (2400 * next - FenshuData.instance.this_Mishu) / 10f;
            Play.Do("wait 0.4");
            Assert.Equal(next % 6, ShijiDate.instance.shijieNow);
            Assert.Equal(2400 * next + 14400, ChangJingControl.instance.jiesuoMishuAlready[next - 1]);
        }
        Assert.Equal(5, PlayerPrefs.GetInt("shijieJieSuo"));
        Play.Ring();
        Play.Do("wait 4", "click UI/Over/Replay", "wait 0.5");
        // A replay restores the base thresholds and resets runShijieAll.
        Assert.Equal(new[] { 2400, 4800, 7200, 9600, 12000, 14400 }, ChangJingControl.instance.jiesuoMishuAlready);
        Assert.Equal(600 * (ShijiDate.instance.shijieNow + 1), ChangJingControl.instance.effectShowDis[0]);
        Assert.Equal(0, ShijiDate.instance.runShijieAll);
    }

    static int Copies(string name, bool activeOnly)
    {
        int n = 0;
        foreach (GameObject go in Host.Roots()) if (go.name == name && (go.activeSelf || !activeOnly)) n++;
        return n;
    }

    [Fact]
    public void SpawnsKeepThreeGenerationsAndReuseTheOldestFromThePool()
    {
        Play.Level(2);
        Play.Do("wait 0.1");
        for (int i = 1; i <= 3; i++)
        {
            ObstaclIns.Instance.InsObj();
            // Each spawn adds two Teng0 copies.
            Assert.Equal(2 * i, Copies("Teng0", true));
        }
        ObstaclIns.Instance.InsObj();
        // The fourth spawn keeps six in all, active or not, so the oldest pair is reused rather
        // than new copies made.
        Assert.Equal(6, Copies("Teng0", true));
        Assert.Equal(6, Copies("Teng0", false));
        ObstaclIns.Instance.Restart();
        // Restart deactivates every Teng0, and six XianDou are active afterwards.
        Assert.Equal(0, Copies("Teng0", true));
        Assert.Equal(6, Copies("XianDou", true));
    }
}
