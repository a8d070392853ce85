/*
 * Checks buying with saved coins and through the store. WithCoins seeds a data folder with a
 * settings record holding a given coin count. It writes that record inside an empty-scene Launch
 * on the folder, and each test then launches the main scene on it. Setting Store.paid makes store
 * purchases succeed; without it they are declined.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PurchaseTests
{
    static string WithCoins(int coins)
    {
        string data = Launch.NewData();
        using (new Launch("Empty", data))
            new DataCentre().SaveGameSetting(20, new GameSettings { Coins = coins });
        return data;
    }

    [Fact]
    public void EnoughCoinsBuyALockThatStaysBoughtAfterARestart()
    {
        string data = WithCoins(1500);
        using (var game = new Launch("MainScene", data))
        {
            // While the purchase panel is open, other menu buttons are blocked, and the output
            // reports the blocked click.
            game.Do("click Locker1");
            Assert.True(Launch.Shown("PurchasePanel"));
            game.Do("click Create");
            Assert.Contains("Create cannot be clicked now", game.Output);
            // Buying Locker1 takes 1000 coins: 1500 leaves 500, which is both shown in the coin
            // text and saved.
            game.Do("click Buy");
            Assert.False(Launch.Shown("PurchasePanel"));
            Assert.False(Launch.Shown("Locker1"));
            Assert.Equal("500", Launch.Find<Text>("Text").text);
            Assert.Equal(500, new DataCentre().LoadGameSetting(20).Coins);
            game.Do("click Create");
            Assert.Equal(20, Camera.main.transform.position.x);
        }
        // After a restart the bought lock stays gone and the other lock stays in place.
        using (new Launch("MainScene", data))
        {
            Assert.False(Launch.Shown("Locker1"));
            Assert.True(Launch.Shown("Locker2"));
        }
    }

    [Fact]
    public void TooFewCoinsOnlyCloseThePanelAndCloseClosesIt()
    {
        string data = WithCoins(4000);
        using (var game = new Launch("MainScene", data))
        {
            // 4000 coins are not enough for Locker2, so Buy just closes the panel and spends
            // nothing.
            game.Do("click Locker2", "click Buy");
            Assert.False(Launch.Shown("PurchasePanel"));
            Assert.True(Launch.Shown("Locker2"));
            Assert.Equal(4000, new DataCentre().LoadGameSetting(20).Coins);
            game.Do("click Locker1", "click Close");
            Assert.False(Launch.Shown("PurchasePanel"));
            Assert.True(Launch.Shown("Locker1"));
            // Closing the panel unblocks the menu, so Create pages the camera to 20.
            game.Do("click Create");
            Assert.Equal(20, Camera.main.transform.position.x);
        }
    }

    [Fact]
    public void TheStoreRefusesAndNothingIsGranted()
    {
        string data = WithCoins(100);
        using (var game = new Launch("MainScene", data))
        {
            // Each store item reports its own product id in its failure line, and none of them
            // changes the coins, the ad flag or the lock.
            game.Do("click 1000Coins", "click Buy", "click RemoveAds", "click Buy", "click MaleAlienLock", "click Buy");
            Assert.Contains("Purchase of iap9 failed: PaymentDeclined", game.Output);
            Assert.Contains("Purchase of iap2 failed: PaymentDeclined", game.Output);
            Assert.Contains("Purchase of iap3 failed: PaymentDeclined", game.Output);
            GameSettings settings = new DataCentre().LoadGameSetting(20);
            Assert.Equal(100, settings.Coins);
            Assert.False(settings.Ads);
            Assert.True(Launch.Shown("MaleAlienLock"));
        }
    }

    [Fact]
    public void APaidStoreGrantsCoinsNoAdsAndUnlocks()
    {
        string data = WithCoins(100);
        using (var game = new Launch("MainScene", data))
        {
            UnityEngine.Purchasing.Store.paid = true;
            // The 20000 coins are added to the 100 seeded, giving 20100 saved and shown; Ads turns
            // true, and the removed lock is stored in PlayerPrefs.
            game.Do("click 20000Coins", "click Buy", "click RemoveAds", "click Buy", "click FemaleAlienLock", "click Buy");
            GameSettings settings = new DataCentre().LoadGameSetting(20);
            Assert.Equal(20100, settings.Coins);
            Assert.True(settings.Ads);
            Assert.Equal("20100", Launch.Find<Text>("Text").text);
            Assert.False(Launch.Shown("FemaleAlienLock"));
            Assert.Equal(1, PlayerPrefs.GetInt("FemaleAlienLock"));

            // With Ads set, saving a hero shows no interstitial.
            game.Do("click FemaleAlien", "click FemaleAlienSave", "wait 1");
            Assert.DoesNotContain("AdMob interstitial shown", game.Output);
        }
    }
}
