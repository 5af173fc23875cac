/*
 * Static bridge between game UI and the ad, purchase, analytics and share code. UI calls pass an
 * internet check and go on into AdsManager or IAPPurchaser. Their callbacks come back here to
 * update BHManageMenu, boost and event state, and the audio volume. The RemoveAds preference
 * written here is what AdsManager.Start reads on later runs.
 */
using UnityEngine;

public class CommonPluginClass
{
    public static void playInterstitialVideoAd()
    {
        if(InternetCheck.InternetChecked()){
            Debug.Log("Play Interstitial Video Ad");
            AdsManager.ShowInterstitialVideo();
        }
        else{
            
        }
    }

    public static void playRewardVideoAd()
    {
        if (InternetCheck.InternetChecked())
        {
            // hasCalledAd is set before the ad starts so rewardClose and rewardPlayer can tell
            // this request apart; with no connection, the menu shows the "Internet Connection"
            // text instead.
            BHManageMenu.Instance.hasCalledAd = true;
            Debug.Log("Play Reward Video Ad");
            AdsManager.ShowRewardedVideo();
        }
        else{
            BHManageMenu.Instance.ShowNoVideoMenu("Internet Connection");
        }
    }

    /// <summary>
    /// Runs on the rewarded ad's hide event; if rewardPlayer already ran, hasCalledAd is false and
    /// nothing is reset, otherwise the assigned powerups are reset.
    /// </summary>
    public static void rewardClose()
    {
        Debug.Log("Reward closed");
        if (BHManageMenu.Instance.hasCalledAd)
        {
            BHManageMenu.Instance.hasCalledAd = false;
            BHBoostVariables.ResetAssignedPowerups();
        }
    }

    public static bool isRewardVideoAvailable()
    {
        return AdsManager.IsRewardVideoAvailable();
    }

    /// <summary>
    /// Volume is set to 0 or 1 only; the ad handlers call this with false on show and true on hide
    /// or failed.
    /// </summary>
    public static void enableGameSound(bool isSoundEnable)
    {
        if (isSoundEnable)
        {
            AudioListener.volume = 1;
        }
        else
        {
            AudioListener.volume = 0;
        }
    }

    public static void rewardPlayer()
    {
        Debug.Log("Player rewarded!");
        BHManageMenu.Instance.hasCalledAd = false;
        BHManageMenu.Instance.RewardVideoPresents();
    }

    public static void rewardedVideoNotAvailable()
    {
        BHManageMenu.Instance.ShowNoVideoMenu("Video Ad");
    }

    public static void analyticsLogString(string screenName)
    {
        FirebaseAnalyticsManager.AnalyticsLogString(screenName);
    }

    public static void buyProduct(int itemIndex)
    {
        if (InternetCheck.InternetChecked())
        {
            IAPPurchaser.OnPurchase(itemIndex);
        }
        else
        {
            BHManageMenu.Instance.ShowNoVideoMenu("Internet Connection");
        }
    }

    public static void onPurchaseRestore()
    {
        Debug.Log("Restore Purchase");
    }

    public static void onPurchaseSuccess(int itemIndex)
    {
        // Index 3 is the fourth entry of CommonPluginConfig.l_Items, the "Remove Ads" item; every
        // other index goes to BHInitScript.PurchaseSucceded.
        if(itemIndex == 3)
        {
            RemoveAds();
        }
        else
        {
            InitScriptName.BHInitScript.Instance.PurchaseSucceded();
        }
        
    }

    public static void onPurchaseFailed(int itemIndex)
    {
        
    }

    public static void onRestoreSuccess(string result)
    {

    }
    public static void onRestoreFailure(string result)
    {
        
    }

    public static void Share(string androidSubject, string androidTitle,string androidContent,string iosSubject,string iosContent)
    {
        Debug.Log("Shared");
        ShareScript.Share (androidSubject, androidTitle, androidContent, iosSubject, iosContent);
    }

    public static void RemoveAds()
    {
        // The flag is saved first so the next AdsManager.Start skips ad setup; the current banner
        // is then destroyed and the UI updated.
        PlayerPrefs.SetInt("RemoveAds",1);
        AdsManager.DestroyBanner();
        BHEventGame.Instance.RemoveAdItems();
        BHManageMenu.Instance.ShowRemovedAdsWindow();
    }

    public static bool isRemoveAdsPurchased()
    {
        int numberOfADsRemoved = PlayerPrefs.GetInt("RemoveAds",0);
        // Only the exact value 1 counts here, whereas AdsManager.Start treats any value above 0 as
        // removed.
        return (numberOfADsRemoved==1)?true:false;
    }
    

}
