using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{

    // An item spends its gold and diamond prices and adds one to its power; when either
    // currency falls short the not-enough-money popup opens and nothing is spent.
    [Fact]
    public void BuyingSpendsBothCurrenciesOrShowsNotEnoughMoney()
    {
        Seed(() =>
        {
            PlayerPrefs.SetInt("TotalGold", 450);
            PlayerPrefs.SetInt("TotalDiamond", 2);
            PlayerPrefs.SetInt("rank", 3);
            PlayerPrefs.SetString("Tut1", "1");
        });
        Launch();
        Do("wait 0.1", "tap ShopBtn", "tap ShopBomb", "wait 0.1");    // 250 gold, 2 diamonds
        Assert.Equal(200, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalDiamond"));
        Assert.Equal(1, PlayerPrefs.GetInt("DPowerCount"));
        Assert.Equal("1", TextOf("ShopBombCount"));
        Assert.Equal("200", TextOf("ShopGold"));
        Assert.Equal("0", TextOf("ShopDiamond"));
        Assert.Null(GameObject.Find("NotEnoughMoneyPopup"));

        // 200 gold covers the 2x score item, but its 1 diamond is missing.
        Do("tap ShopScore", "wait 0.1");
        Assert.NotNull(GameObject.Find("NotEnoughMoneyPopup"));
        Assert.Equal(200, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(0, PlayerPrefs.GetInt("2xScorePowerNo"));

        // The magnet needs no diamonds; after it 100 gold is short of the 2x speed item's 150.
        Do("tap NotEnoughOkBtn", "tap ShopMagnet", "wait 0.1");
        Assert.Null(GameObject.Find("NotEnoughMoneyPopup"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(1, PlayerPrefs.GetInt("MagnetPowerCount"));
        Do("tap ShopSpeed", "wait 0.1");
        Assert.NotNull(GameObject.Find("NotEnoughMoneyPopup"));
        Assert.Equal(100, PlayerPrefs.GetInt("TotalGold"));
        Assert.Equal(0, PlayerPrefs.GetInt("2xSpeedPowerNo"));
    }

    // An item's lock opens once the saved rank reaches the item's unlock rank.
    [Fact]
    public void ItemsAboveTheRankStayLocked()
    {
        Seed(() =>
        {
            PlayerPrefs.SetInt("rank", 2);
            PlayerPrefs.SetString("Tut1", "1");
        });
        Launch();
        Do("wait 0.1", "tap ShopBtn", "wait 0.1");
        Assert.Null(GameObject.Find("ShopMagnetLock"));
        Assert.Null(GameObject.Find("ShopSpeedLock"));
        Assert.Null(GameObject.Find("ShopScoreLock"));      // unlocked at rank 2 exactly
        Assert.NotNull(GameObject.Find("ShopBombLock"));
    }
}
