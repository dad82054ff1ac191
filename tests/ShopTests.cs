/*
 * Drives the shop through scripted clicks and checks balances, counts and visibility after each
 * step. Topics covered are a purchase that spends the whole balance and survives a reload, tabs
 * restoring sections, a skill upgrade that needs more than its cost, worlds unlocked in order, and
 * NibiruPay. For NibiruPay, a remote purchase leaves balances untouched, and payInfo messages
 * credit only the successful ones.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
    static void OpenShop(int beans)
    {
        // The starting balance is passed to Play.Open as the xiandouCost pref.
        Play.Open("Shop", "xiandouCost=" + beans);
        Assert.True(Play.Shown("UI/Shop"));
    }

    [Fact]
    public void AnItemCostingTheWholeBalanceIsBoughtAndALaterStartSeesIt()
    {
        string file = System.IO.Path.GetTempFileName();
        OpenShop(5000);
        // The prefs file is set before buying so the purchase is saved to it.
        Host.UsePrefsFile(file);
        Play.Do("click UI/Shop/Items/0");
        Assert.Equal("1", Play.Text("UI/Shop/Items/0/Count"));
        Assert.Equal(0, PlayerPrefs.GetInt("xiandouCost"));
        // The first of the six underscore-separated counts goes from 0 to 1.
        Assert.Equal("1_0_0_0_0_0", PlayerPrefs.GetString("daoju_CunChu_Num"));
        Play.Do("click UI/Shop/Items/0");
        Assert.True(Play.Shown("UI/NotEnough"));
        Assert.False(Play.Shown("UI/Shop/Items"));

        // The same file is set again so that level 2, loaded next, reads the saved balance and
        // count.
        Host.UsePrefsFile(file);
        Host.Load(2);
        Play.Do("wait 0.1");
        Assert.Equal("0", Play.Text("UI/Menu/Beans"));
        Play.Do("click UI/Menu/Shop", "wait 0.5");
        Assert.Equal("1", Play.Text("UI/Shop/Items/0/Count"));
        System.IO.File.Delete(file);
    }

    [Fact]
    public void ATabBringsBackASectionTheLotterysNoticeHidAndHidesTheOthers()
    {
        Play.Open("Lottery", "xiandouCost=1500", "zuanshiCost=0");
        // With zero zuanshiCost the diamond purchase shows the notice, whose Back leads to the
        // shop with Items hidden.
        Play.Do("click UI/Lottery/BuyWithDiamonds", "wait 0.2", "click UI/NotEnough/Back", "wait 0.5");
        Assert.True(Play.Shown("UI/Shop"));
        Assert.False(Play.Shown("UI/Shop/Items"));
        // Tab 0 shows Items again, and the 1500 balance covers item 5.
        Play.Do("click UI/Shop/Tabs/0", "click UI/Shop/Items/5");
        Assert.Equal("1", Play.Text("UI/Shop/Items/5/Count"));
        Play.Do("click UI/Shop/Tabs/1");
        Assert.True(Play.Shown("UI/Shop/Packs"));
        Assert.False(Play.Shown("UI/Shop/Items"));
    }

    [Fact]
    public void ASkillUpgradeRefusesABalanceEqualToItsCost()
    {
        OpenShop(5000);
        // 5000 equals the upgrade cost, so the level stays 0.
        Play.Do("click UI/Shop/Tabs/2", "click UI/Shop/Skills/Skill0/0");
        Assert.Equal(0, JiNengDate.instance.rightNowJiNengDengji[0]);
        Assert.True(Play.Shown("UI/NotEnough"));

        OpenShop(5001);
        Play.Do("click UI/Shop/Tabs/2", "click UI/Shop/Skills/Skill0/0");
        Assert.Equal(1, PlayerPrefs.GetInt("ShuangBeiXianDou"));
        // The 5001 balance pays the cost and leaves 1.
        Assert.Equal(1, PlayerPrefs.GetInt("xiandouCost"));
        string shown = Play.Printed("show UI/Shop/Skills");
        Assert.Contains("UI/Shop/Skills/Skill0/Level0, sprite jinengfront", shown);
        Assert.Contains("UI/Shop/Skills/Skill0/Level1, sprite jinengBG", shown);
        Assert.Equal("10000", Play.Text("UI/Shop/Skills/Skill0/Cost"));
    }

    [Fact]
    public void WorldsAreBoughtOnlyInOrder()
    {
        OpenShop(200000);
        // World2 can't be bought before World1, even with enough balance.
        Play.Do("click UI/Shop/Tabs/3", "click UI/Shop/Worlds/World2/1");
        Assert.Equal(0, ShijiDate.instance.jiesuoShiJieNum);
        Play.Do("click UI/Shop/Worlds/World1/0");
        Assert.Equal(1, PlayerPrefs.GetInt("shijieJieSuo"));
        // 200000 - 140000 shows World1 cost 60000.
        Assert.Equal(140000, PlayerPrefs.GetInt("xiandouCost"));
        Assert.False(Play.Shown("UI/Shop/Worlds/World1/0"));
        Assert.True(Play.Shown("UI/Shop/Worlds/World2/1"));
        Assert.Equal("70000", Play.Text("UI/Shop/Worlds/World2/Cost"));
        // World2 takes 70000 of the remaining 140000, and the other 70000 doesn't cover World3.
        Play.Do("click UI/Shop/Worlds/World2/1", "click UI/Shop/Worlds/World3/2");
        Assert.Equal(2, ShijiDate.instance.jiesuoShiJieNum);
        Assert.True(Play.Shown("UI/NotEnough"));
    }

    [Fact]
    public void APackBoughtWithTheRemoteAsksNibiruAndStaysUnpaid()
    {
        OpenShop(3000);
        // After this remote sequence pack 1 is selected and starPaymentProcess is printed, but
        // neither balance changes.
        Assert.Contains("starPaymentProcess", Play.Printed("remote 22", "remote 99", "remote 20", "remote 97"));
        Assert.True(Play.Shown("UI/Shop/Packs"));
        Assert.Equal(1, NibiruPay.buyIndex);
        Assert.Equal(5, DataCost.instance.all_ZuanShi_Num);
        Assert.Equal(3000, DataCost.instance.all_XianDou_Num);
    }

    [Fact]
    public void NibiruPayCreditsOnlyASuccessfulPayment()
    {
        OpenShop(3000);
        GameObject pay = Program.Find("Controller");
        // Status 100 with Cost_3 adds 116 diamonds to the starting 5.
        pay.SendMessage("payInfo", "pack 100 id 6 Cost_3");
        Assert.Equal(5 + 116, PlayerPrefs.GetInt("zuanshiCost"));
        pay.SendMessage("payInfo", "pack 100 id 6 Cost_8");
        Assert.Equal(3000 + 56000, PlayerPrefs.GetInt("xiandouCost"));
        // Statuses 101 and 104, and a bare status 100 with no id, leave both totals at 121 and
        // 59000.
        pay.SendMessage("payInfo", "pack 101 id 6 Cost_9");
        pay.SendMessage("payInfo", "pack 104 id 6 Cost_10");
        pay.SendMessage("payInfo", "pack 100");
        Assert.Equal(121, DataCost.instance.all_ZuanShi_Num);
        Assert.Equal(59000, DataCost.instance.all_XianDou_Num);
    }
}
