/*
 * Opens the settings screen twice, first with tilt sensitivity 1 and then 0.5, and checks what the
 * choices write to PlayerPrefs and print. Each pass then starts a run, checks that a touch leaves
 * the runner in place, and measures how far a tilt turns it. The final asserts require the
 * half-sensitivity turn to be half the first.
 */
using UnityEngine;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void TiltChosenInSettingsSteersTheNextRunWithItsSensitivityAndTheVolumeFollowsTheSlider()
    {
        // Turn in radians of each pass: index 0 at sensitivity 1, index 1 at 0.5.
        var turned = new float[2];
        for (int i = 0; i < 2; i++)
        {
            Play.Open("Settings");
            Play.Do("click UI/Settings/Touch");
            Assert.Equal(1, PlayerPrefs.GetInt("control_CunChu_Num"));
            Assert.False(Play.Shown("UI/Settings/Sensitivity"));
            Play.Do("click UI/Settings/Tilt", "drag UI/Settings/Sensitivity " + (i == 0 ? "1" : "0.5"), "drag UI/Settings/Volume 0.3");
            Assert.Equal(0, PlayerPrefs.GetInt("control_CunChu_Num"));
            Assert.EndsWith(", volume 0.3", Play.Printed("show").TrimEnd());
            Play.Do("click UI/Settings/Close", "wait 0.5");
            Assert.False(Play.Shown("UI/Settings"));

            Play.Do("click UI/Menu/Begin", "wait 0.5");
            Assert.Equal(GameStateControl.GameState.gameRunning, GameStateControl.Instance.mGameState);
            Transform runner = GameObject.FindWithTag("PlayerRun").transform;
            Vector3 before = runner.localPosition;
            Play.Do("touch 100", "wait 0.5", "untouch");
            // The precision argument of 3 rounds to three decimals, so a touch may move the runner
            // by almost nothing.
            Assert.Equal(0, (runner.localPosition - before).sqrMagnitude, 3);
            Play.Do("tilt -0.5", "wait 0.5", "tilt 0");
            // Angle of the local position measured with x and -y, before and after the tilt; the
            // difference is the turn.
            turned[i] = System.MathF.Atan2(runner.localPosition.x, -runner.localPosition.y) - System.MathF.Atan2(before.x, -before.y);
        }
        // A turn over 1 radian makes the halving check in the next assert meaningful.
        Assert.True(System.MathF.Abs(turned[0]) > 1);
        Assert.Equal(turned[0] / 2, turned[1], 3);
    }
}
