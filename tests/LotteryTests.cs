/*
 * Tests the lottery panel opened from the menu: buying hammers with beans or diamonds, smashing
 * eggs to show prizes, refreshing, closing, and what happens when beans run short. OpenLottery
 * seeds the saved bean count and checks the panel and its state before each test acts.
 */
using UnityEngine;
using Xunit;

public class LotteryTests
{
    static void OpenLottery(int beans)
    {
        Play.Open("Lottery", "xiandouCost=" + beans);
        Assert.True(Play.Shown("UI/Lottery"));
        Assert.Equal(GameStateControl.GameState.gameChoujiang, GameStateControl.Instance.mGameState);
    }

    [Fact]
    public void AHammerBoughtSmashesAnEggThatShowsItsPrizeUntilRefresh()
    {
        OpenLottery(3000);
        Assert.Equal("X 0", Play.Text("UI/Lottery/HammerCount"));
        // With no hammers, clicking egg 0 leaves it whole.
        Play.Do("click UI/Lottery/Eggs/0", "wait 0.6");
        Assert.True(Play.Shown("UI/Lottery/Eggs/0"));
        // Each buy adds one hammer: the bean one takes 1000 of the 3000, and the saved diamonds
        // read 4 afterwards.
        Play.Do("click UI/Lottery/BuyWithBeans", "click UI/Lottery/BuyWithDiamonds");
        Assert.Equal("X 2", Play.Text("UI/Lottery/HammerCount"));
        Assert.Equal(2000, PlayerPrefs.GetInt("xiandouCost"));
        Assert.Equal(4, PlayerPrefs.GetInt("zuanshiCost"));
        // Clicking egg 1 twice uses only one hammer, because the second click lands on an egg that
        // is already broken.
        Play.Do("click UI/Lottery/Eggs/1", "click UI/Lottery/Eggs/1", "wait 0.6");
        Assert.Equal(1, PlayerPrefs.GetInt("chuiZi_CunChu_Num"));
        Assert.False(Play.Shown("UI/Lottery/Eggs/1"));
        Assert.True(Play.Shown("UI/Lottery/Broken/1"));
        Assert.True(Play.Shown("UI/Lottery/Prizes/1"));
        string prize = Play.Text("UI/Lottery/Prizes/1/Text");
        // Either outcome passes: the label holds the fixed phrase, or the bean total has risen
        // above the 2000 left after buying.
        Assert.True(prize.Contains("下次") || DataCost.instance.all_XianDou_Num > 2000, prize);
        Play.Do("click UI/Lottery/Refresh");
        Assert.True(Play.Shown("UI/Lottery/Eggs/1"));
        Assert.False(Play.Shown("UI/Lottery/Prizes/1"));
        // Closing the panel takes the state from gameChoujiang back to gameBegin.
        Play.Do("click UI/Lottery/Close", "wait 0.5");
        Assert.False(Play.Shown("UI/Lottery"));
        Assert.Equal(GameStateControl.GameState.gameBegin, GameStateControl.Instance.mGameState);
    }

    [Fact]
    public void AHammerWithoutEnoughBeansOpensTheNoticeOverTheShopsPacks()
    {
        // 999 is one short of the 1000 beans a hammer cost in the test above. Buying therefore
        // closes the lottery and shows the notice over the shop, with the packs hidden until Buy
        // is clicked.
        OpenLottery(999);
        Play.Do("click UI/Lottery/BuyWithBeans", "wait 0.2");
        Assert.False(Play.Shown("UI/Lottery"));
        Assert.True(Play.Shown("UI/NotEnough"));
        Assert.True(Play.Shown("UI/Shop"));
        Assert.False(Play.Shown("UI/Shop/Packs"));
        Play.Do("click UI/NotEnough/Buy");
        Assert.True(Play.Shown("UI/Shop/Packs"));
        Assert.False(Play.Shown("UI/NotEnough"));
    }
}
