/*
 * Wraps the Heyzap SDK for the game. Start initializes the SDK once per process, registers one
 * display listener per ad format and shows a bottom banner, unless the RemoveAds preference is
 * above zero. The static Show methods check availability and the isAdPlaying flag before showing
 * an ad. The per-format event handlers route the SDK's state strings out through CommonPluginClass
 * to mute or unmute audio, clear isAdPlaying, and grant or close rewards. isAdPlaying is the
 * shared state that ties a Show call to the later hide or failed event that clears it.
 */
using UnityEngine;
using Heyzap;
public class AdsManager : MonoBehaviour
{
    private enum AdType { Interstitial, Video, Incentivized, Banner };
    /// <summary>
    /// Read by Start; when false, SDK setup still runs but no banner is requested automatically.
    /// </summary>
    public static bool isBannerAllowed = true;
    /// <summary>
    /// Static, so it survives scene reloads; once the first initialization sets it, later
    /// AdsManager instances skip HeyzapAds.Start and listener registration.
    /// </summary>
    public static bool isAdCalled;

    /// <summary>
    /// The delegates are held in static fields, so they stay referenced after the AdsManager that
    /// created them is destroyed.
    /// </summary>
    static HeyzapAds.NetworkCallbackListener listener;
    static HZBannerAd.AdDisplayListener bannerListener;
    static HZInterstitialAd.AdDisplayListener interstitialListener;
    static HZIncentivizedAd.AdDisplayListener rewardListener;
    static HZVideoAd.AdDisplayListener videoListener;
    
    void Start()
    {
        // CommonPluginClass.RemoveAds writes 1 here after the purchase; any value above 0 skips
        // the whole setup, so no listeners are registered and no banner appears.
        int numberOfADsRemoved = PlayerPrefs.GetInt("RemoveAds", 0);
        if (numberOfADsRemoved <= 0 && !isAdCalled)
        {
            // Started first so the SDK is running before the listener registrations and the banner
            // request that follow.
            HeyzapAds.Start(CommonPluginConfig.publisherID, HeyzapAds.FLAG_NO_OPTIONS);
            listener = (network, callback) =>
            {
                Debug.Log("heyzap network callback :  [" + network + "]: " + callback);
            };
            HeyzapAds.SetNetworkCallbackListener(listener);
            // Each lambda forwards (adState, adTag) to a static handler; the interstitial listener
            // goes to InterstitialWithoutVideo_EventHandler and the video listener to
            // InterstitialVideo_EventHandler.
            bannerListener = (adState, adTag) => { Banner_EventHandler(adState, adTag); };
            HZBannerAd.SetDisplayListener(bannerListener);
            interstitialListener = (adState, adTag) => { InterstitialWithoutVideo_EventHandler(adState, adTag); };
            HZInterstitialAd.SetDisplayListener(interstitialListener);
            rewardListener = (adState, adTag) => { RewardedVideo_EventHandler(adState, adTag); };
            HZIncentivizedAd.SetDisplayListener(rewardListener);
            videoListener = (adState, adTag) => { InterstitialVideo_EventHandler(adState, adTag); };
            HZVideoAd.SetDisplayListener(videoListener);
            // Set before the banner call so any later Start, for example in a reloaded scene,
            // skips this block.
            isAdCalled = true;
            if (isBannerAllowed)
            {
                ShowBanner();
            }
        }
    }
    /// <summary>
    /// True from a successful Show call until the matching handler receives hide or failed; while
    /// it is true, the Show methods take their else branch.
    /// </summary>
    public static bool isAdPlaying;
    public void Update()
    {   
        // Forwards each release of Escape, which is the Android back key, to the SDK.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (HeyzapAds.OnBackPressed())
            {
            }
        }
    }
    public static void ShowRewardedVideo()
    {
        if (HZIncentivizedAd.IsAvailable() && !isAdPlaying)
        {
            // The flag is set before Show, so a second call made before the show event arrives is
            // turned away.
            AdPlayCalled(true);
            HZIncentivizedAd.Show();
        }
        else
        {
            AdPlayCalled(false);
            // With no incentivized ad ready, the player sees the no-video menu with the "Video Ad"
            // text.
            CommonPluginClass.rewardedVideoNotAvailable();
        }
    }
    /// <summary>
    /// Pure availability query; unlike ShowRewardedVideo, it does not look at isAdPlaying.
    /// </summary>
    public static bool IsRewardVideoAvailable()
    {
        return HZIncentivizedAd.IsAvailable();
    }
    /// <summary>
    /// Same gate as ShowRewardedVideo, but a miss is only logged and no menu is shown to the
    /// player.
    /// </summary>
    public static void ShowInterstitialVideo()
    {
        if (HZVideoAd.IsAvailable() && !isAdPlaying)
        {
            AdPlayCalled(true);
            HZVideoAd.Show();
        }
        else
        {
            AdPlayCalled(false);
            Debug.Log("heyzap interstitial video not available");
        }
    }
    public static void ShowInterstitialWithoutVideo()
    {
        if (HZInterstitialAd.IsAvailable() && !isAdPlaying)
        {
            AdPlayCalled(true);
            HZInterstitialAd.Show();
        }
        else
        {
            AdPlayCalled(false);
            Debug.Log("heyzap interstitial without video not available");
        }
    }
    /// <summary>
    /// Anchors the banner at the bottom of the screen; HideBanner hides it, and DestroyBanner is
    /// called from CommonPluginClass.RemoveAds once ads are bought off.
    /// </summary>
    public static void ShowBanner()
    {
        HZBannerAd.ShowWithOptions(new HZBannerShowOptions
        {
            Position = HZBannerShowOptions.POSITION_BOTTOM
        });
    }
    public static void HideBanner()
    {
        HZBannerAd.Hide();
    }
    public static void DestroyBanner()
    {
        HZBannerAd.Destroy();
    }
    public void ShowMediationSuite()
    {
        HeyzapAds.ShowMediationTestSuite();
    }
    /// <summary>
    /// Only logs banner states; the banner takes no part in the isAdPlaying flag or the audio
    /// muting.
    /// </summary>
    public static void Banner_EventHandler(string adState, string adTag)
    {
        Debug.Log("heyzap banner: " + adState + " tag : " + adTag);
        if(adState == "loaded")
        {
            
        }
        if(adState == "error")
        {
            
        }
        if(adState == "click")
        {
            
        }
    }
    /// <summary>
    /// show mutes the game through CommonPluginClass.enableGameSound. hide and failed restore
    /// volume and clear isAdPlaying, which lets the Show methods run again.
    /// </summary>
    public static void InterstitialVideo_EventHandler(string adState, string adTag)
    {
        
        if (adState.Equals("show"))
        {
            // Disable your audio here    
            CommonPluginClass.enableGameSound(false);
            Debug.Log("heyzap interstitial with video : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("hide"))
        {
            Debug.Log("heyzap interstitial with video : " + adState + " Tag : " + adTag);
            // Enable your audio here
            CommonPluginClass.enableGameSound(true);
            AdPlayCalled(false);
        }
        if (adState.Equals("click"))
        {

        }
        if (adState.Equals("failed"))
        {
            Debug.Log("heyzap interstitial with video : " + adState + " Tag : " + adTag);
            // Called when video could not be displayed for some reason
            // Enable your audio here
            CommonPluginClass.enableGameSound(true);
            AdPlayCalled(false);
        }
        if (adState.Equals("available"))
        {
            Debug.Log("heyzap interstitial with video : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("fetch_failed"))
        {
            // No video ad was received
            Debug.Log("heyzap interstitial with video : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("audio_starting"))
        {
        }
        if (adState.Equals("audio_finished"))
        {
        }
    }
    /// <summary>
    /// Same audio and flag handling as the video handler, plus reward routing. If a completed view
    /// runs rewardPlayer first, it clears BHManageMenu.Instance.hasCalledAd, so the later hide's
    /// rewardClose skips its reset. An incomplete view leaves the flag set, and hide resets the
    /// assigned powerups.
    /// </summary>
    public static void RewardedVideo_EventHandler(string adState, string adTag)
    {
        
        if (adState.Equals("show"))
        {
            // Disable your audio here    
            CommonPluginClass.enableGameSound(false);
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("hide"))
        {
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
            // Enable your audio here
            CommonPluginClass.enableGameSound(true);
            AdPlayCalled(false);
            CommonPluginClass.rewardClose();            
        }
        if (adState.Equals("click"))
        {

        }
        if (adState.Equals("failed"))
        {
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
            // Called when video could not be displayed for some reason
            // Enable your audio here
            CommonPluginClass.enableGameSound(true);
            AdPlayCalled(false);
            
        }
        if (adState.Equals("available"))
        {
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("fetch_failed"))
        {
            // No video ad was received
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("audio_starting"))
        {
        }
        if (adState.Equals("audio_finished"))
        {
        }
        // The reward is granted only on this state; incentivized_result_incomplete grants nothing.
        if(adState.Equals("incentivized_result_complete"))
        {
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
            CommonPluginClass.rewardPlayer();
        }
        if (adState.Equals("incentivized_result_incomplete"))
        {
            // Player did not watch the ad all the way through - no reward
            Debug.Log("heyzap rewarded : " + adState + " Tag : " + adTag);
        }
    }
    /// <summary>
    /// show only logs here, with no muting, while hide and failed still set volume to 1 and clear
    /// isAdPlaying.
    /// </summary>
    public static void InterstitialWithoutVideo_EventHandler(string adState, string adTag)
    {
        
        if (adState.Equals("show"))
        {
            Debug.Log("heyzap interstitial without video : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("hide"))
        {
            Debug.Log("heyzap interstitial without video : " + adState + " Tag : " + adTag);
            CommonPluginClass.enableGameSound(true);
            AdPlayCalled(false);
        }
        if (adState.Equals("click"))
        {

        }
        if (adState.Equals("failed"))
        {
            Debug.Log("heyzap interstitial without video : " + adState + " Tag : " + adTag);
            // Called when video could not be displayed for some reason
            // Enable your audio here
            CommonPluginClass.enableGameSound(true);
            AdPlayCalled(false);
        }
        if (adState.Equals("available"))
        {
            Debug.Log("heyzap interstitial without video : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("fetch_failed"))
        {
            // No video ad was received
            Debug.Log("heyzap interstitial without video : " + adState + " Tag : " + adTag);
        }
        if (adState.Equals("audio_starting"))
        {
        }
        if (adState.Equals("audio_finished"))
        {
        }
    }
    /// <summary>
    /// Single writer for isAdPlaying, called by the Show methods and by the hide and failed
    /// branches of the handlers.
    /// </summary>
    private static void AdPlayCalled(bool adPlaying)
    {
        isAdPlaying = adPlaying;
    }
}
