/*
 * Drives the menu, shop, exit dialog, lottery and revive screen with remote key codes, checking
 * after each one where the pointer objects land. Remote reads the controller on the Controller
 * object, and pointObj and pointObj2 are located by the name of their parent.
 */
using UnityEngine;
using Xunit;

public class RemoteTests
{
    static controller Remote { get { return Program.Find("Controller").GetComponent<controller>(); } }

    [Fact]
    public void TheRemoteMovesThroughTheMenuAndTheShopAndBuys()
    {
        Play.Level(2, "xiandouCost=10000");
        Play.Do("wait 0.1");
        Program.Find("UI").transform.position = new Vector3(0, 300, 0);
        Assert.Equal("Begin", Remote.pointObj.transform.parent.name);
        // One 22 moves the pointer from Begin to the shop button, which the printed listing of UI
        // shows.
        Assert.Contains("UI/Menu/Shop/Pointer", Play.Printed("remote 22", "show UI"));
        Play.Do("remote 99", "wait 0.5");
        Assert.True(Play.Shown("UI/Shop"));
        // 20 puts the second pointer on item 1, and 97 buys one of it with the 10000 beans seeded
        // above.
        Play.Do("remote 20");
        Assert.Equal("1", Remote.pointObj2.transform.parent.name);
        Play.Do("remote 97");
        Assert.Equal("1", Play.Text("UI/Shop/Items/1/Count"));
        // Two more 22 and a 99 open the skills panel, which must sit at local zero; four further
        // 22 reach Back.
        Play.Do("remote 22", "remote 22", "remote 99");
        Assert.True(Play.Shown("UI/Shop/Skills"));
        Assert.Equal(Vector3.zero, Program.Find("UI/Shop/Skills").transform.localPosition);
        for (int i = 0; i < 4; i++) Play.Do("remote 22");
        Assert.Equal("Back", Remote.pointObj.transform.parent.name);
        // Closing the shop puts the pointer back on Begin.
        Play.Do("remote 99", "wait 0.5");
        Assert.False(Play.Shown("UI/Shop"));
        Assert.Equal("Begin", Remote.pointObj.transform.parent.name);
    }

    /// <summary>
    /// 109 opens the exit dialog and stops time; 21 moves to Stay, and 99 there closes the dialog
    /// and resumes time without quitting.
    /// </summary>
    [Fact]
    public void SelectOpensTheExitDialogWhichPausesUnlessAPurchaseIsPending()
    {
        Play.Level(2);
        Play.Do("wait 0.1", "remote 109");
        Assert.True(Play.Shown("UI/Exit"));
        Assert.Equal(0, Time.timeScale);
        Play.Do("remote 21");
        Assert.Equal("Stay", Remote.pointObj.transform.parent.name);
        Play.Do("remote 99");
        Assert.False(Play.Shown("UI/Exit"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(Host.quitting);

        // After BuyThings(0), the first 109 leaves the dialog closed and only the next one opens
        // it.
        NibiruPay.instance.BuyThings(0);
        Play.Do("remote 109");
        Assert.False(Play.Shown("UI/Exit"));
        Play.Do("remote 109");
        Assert.True(Play.Shown("UI/Exit"));
    }

    [Fact]
    public void OnTheLotteryTheRemoteSkipsASmashedEggAndWrapsPastTheFirst()
    {
        // With one hammer saved, the keys open the lottery from the menu and 99 smashes egg 0;
        // from there, 22 then 21 lands on Close, and another 21 lands on Refresh.
        Play.Level(2, "chuiZi_CunChu_Num=1");
        Play.Do("wait 0.1", "remote 22", "remote 22", "remote 99", "wait 0.5", "remote 99", "wait 0.6");
        Assert.False(Play.Shown("UI/Lottery/Eggs/0"));
        Play.Do("remote 22", "remote 21");
        Assert.Equal("Close", Remote.pointObj.transform.parent.name);
        Play.Do("remote 21");
        Assert.Equal("Refresh", Remote.pointObj.transform.parent.name);
    }

    [Fact]
    public void XOnTheReviveObjectRevives()
    {
        Play.Run();
        Play.Ring();
        // A ring leaves the pointer on Revive; 99 revives, after which the all-time diamond count
        // reads 4.
        Assert.Equal("Revive", Remote.pointObj.transform.parent.name);
        Play.Do("remote 99", "wait 0.5");
        Assert.Equal(GameStateControl.GameState.gameRunning, GameStateControl.Instance.mGameState);
        Assert.Equal(4, DataCost.instance.all_ZuanShi_Num);
    }
}
