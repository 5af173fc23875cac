using InitScriptName;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
    [Fact]
    public void ACoinPackPaysOnlyWhenThePaymentIsApproved()
    {
        Play.Load("Menu_Scene");
        BHInitScript.Instance.BuyProduct(0);
        Assert.True(Play.Logged("OnPurchaseFailed: FAIL. Product: '25 Coins', PurchaseFailureReason: PaymentDeclined"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));

        // Approval lasts one purchase, so it is renewed for each pack; the gems grow to 25, then
        // 90, then 240.
        foreach (var (pack, gems) in new[] { (0, 25), (1, 90), (2, 240) })
        {
            UnityPurchasing.ApproveNextPayment();
            BHInitScript.Instance.BuyProduct(pack);
            Assert.Equal(gems, PlayerPrefs.GetInt("Gems"));
        }
        // The stub's transaction counter is never reset between tests, so only the T prefix of the
        // id is matched.
        Assert.Equal(3, Play.Count("Analytics event select_content: transaction_id=T"));
        Assert.True(Play.Logged("item_name=150 Coins, value=2.99"));
    }

    [Fact]
    public void RemovingAdsHidesTheirItemsAndStopsTheAds()
    {
        Play.Load("Map_Scene");
        // Product 3 removes ads: it sets RemoveAds, destroys the banner, pays no gems and stops
        // the power-up offer from opening on PlayMenu.
        UnityPurchasing.ApproveNextPayment();
        BHInitScript.Instance.BuyProduct(3);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        Assert.True(CommonPluginClass.isRemoveAdsPurchased());
        Assert.True(Play.Logged("Heyzap banner destroyed"));
        Assert.Null(Play.Find("RemoveAdsButton"));
        Assert.True(Play.Menu.MenuRemovedAds.activeSelf);
        Assert.True(Play.Logged("Sound SoundManager plays once coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
        Play.Status = GameState.PlayMenu;
        Assert.False(Play.Menu.MenuPowerup.activeSelf);

        // The flag and the log are cleared so the new scene's start is checked alone: Heyzap must
        // not start again.
        AdsManager.isAdCalled = false;
        Host.log.Clear();
        Host.LoadScene("Menu_Scene");
        Host.Frame();
        Assert.False(Play.Logged("Heyzap started"));
    }

    [Fact]
    public void WithoutInternetNoStoreIsReached()
    {
        Play.Load("Menu_Scene");
        Host.reachability = NetworkReachability.NotReachable;
        BHInitScript.Instance.BuyProduct(1);
        Assert.Equal("Internet Connection", Play.Menu.MenuNoVideo.GetComponent<BHNoVideoAd>().scenarioText.text);
        Assert.False(Play.Logged("Buy product id called"));
    }

    [Fact]
    public void RestoringRunsOnApplePlatformsOnly()
    {
        Play.Load("Menu_Scene");
        Play.Get<IAPPurchaser>("IAPPurchaser").OnRestore();
        // Going by the expected message, the host reports Android until the platform is changed;
        // on IPhonePlayer the stub's restore answers true.
        Assert.True(Play.Logged("RestorePurchases FAIL. Not supported on this platform. Current = Android"));
        Host.platform = RuntimePlatform.IPhonePlayer;
        Play.Get<IAPPurchaser>("IAPPurchaser").OnRestore();
        Assert.True(Play.Logged("RestorePurchases continuing: True"));
    }

    [Fact]
    public void TheGameStartIsLoggedOncePerRun()
    {
        Play.Load("Menu_Scene");
        Host.LoadScene("Game_Scene");
        Host.Frame();
        // A second scene load must not log GameStarted again, while other strings still pass
        // through as the join_group group id.
        CommonPluginClass.analyticsLogString("Level Finished");
        Assert.Equal(1, Play.Count("Analytics event join_group: group_id=GameStarted"));
        Assert.True(Play.Logged("Analytics event join_group: group_id=Level Finished"));
    }
}
