using UnityEngine;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void TiltChosenInSettingsSteersTheNextRunWithItsSensitivityAndTheVolumeFollowsTheSlider()
    {
        Play.Open("Settings");
        Play.Do("click UI/Settings/Touch");
        Assert.Equal(1, PlayerPrefs.GetInt("control_CunChu_Num"));
        Assert.False(Play.Shown("UI/Settings/Sensitivity"));
        Play.Do("click UI/Settings/Tilt");
        Assert.Equal(0, PlayerPrefs.GetInt("control_CunChu_Num"));
        Assert.True(Play.Shown("UI/Settings/Sensitivity"));
        Program.Find("UI/Settings/Sensitivity").GetComponent<UIScrollBar>().value = 0.5f;
        Program.Find("UI/Settings/Volume").GetComponent<UISlider>().value = 0.25f;
        Play.Do("wait 0.1");
        Assert.Equal(0.25f, AudioListener.volume);
        Play.Do("click UI/Settings/Close", "wait 0.5");
        Assert.False(Play.Shown("UI/Settings"));
        Assert.Equal(100, PathControl.instance.turningAngle);

        Play.Do("click UI/Menu/Begin", "wait 0.5");
        Assert.Equal(GameStateControl.GameState.gameRunning, GameStateControl.Instance.mGameState);
        Transform runner = GameObject.FindWithTag("PlayerRun").transform;
        Vector3 before = runner.localPosition;
        Play.Do("touch 100", "wait 0.5", "untouch");
        Assert.Equal(0, (runner.localPosition - before).sqrMagnitude, 3);
        Play.Do("tilt -0.5", "wait 0.5", "tilt 0");
        Assert.True((runner.localPosition - before).sqrMagnitude > 100);
    }
}
