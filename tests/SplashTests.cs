/*
 * Walks the level flow and the splash screen's tip, then checks the expiry check in level 0. Level
 * 0 moves on to level 1, remote 97 loads level 2, and Back returns to level 1. Remote 99 opens a
 * tip whose countdown blocks remote 20 until it ends. A stored CloseNow makes a reload of level 0
 * quit.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void MovieLevelGoesOnToTheSplashWhereRemoteBLoadsTheGame()
    {
        Play.Level(0);
        Play.Do("wait 3");
        Assert.Equal(1, Application.loadedLevel);
        Play.Do("remote 97", "wait 1");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal("3000", Play.Text("UI/Menu/Beans"));
        Play.Do("click UI/Menu/Back");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void XShowsTheTipWhoseCountdownSwallowsKeysUntilItEnds()
    {
        Play.Level(1);
        Play.Do("wait 0.1", "remote 99");
        Assert.True(Play.Shown("Splash/Tip"));
        Assert.False(Play.Shown("Splash/PressX"));
        Assert.Equal("5", Play.Text("Splash/Tip/Count"));
        // Two seconds into the countdown remote 20 is swallowed, so the level stays 1.
        Play.Do("wait 2", "remote 20", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Play.Do("wait 5");
        Assert.False(Play.Shown("Splash/Tip/Count"));
        // After five more seconds the count is gone and the same key loads level 2.
        Play.Do("remote 20", "wait 0.1");
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void TheExpiryCheckQuitsOnceCloseNowIsStored()
    {
        Play.Level(0);
        Assert.False(Host.quitting);
        // CloseNow is stored after the first load, so only the reload sees it.
        PlayerPrefs.SetInt("CloseNow", 5);
        Host.Load(0);
        Assert.True(Host.quitting);
    }
}
