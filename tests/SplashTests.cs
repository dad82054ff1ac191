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
    }
}
