// Stand-in for the Heyzap ads plug-in (Heyzap), the ad service. Ads are available once Start has
// run; showing one plays it at once through its display listener. Banner calls are logged.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public delegate void NetworkCallbackListener(string network, string callback);
        internal static bool started;

        public static void Start(string publisherId, int flags)
        {
            started = true;
            Host.Log("Heyzap started for " + publisherId);
        }

        public static void SetNetworkCallbackListener(NetworkCallbackListener listener) { }

        // True when an ad on screen took the back press; ads here close as they are shown.
        public static bool OnBackPressed()
        {
            Host.Log("Heyzap back press");
            return false;
        }

        public static void ShowMediationTestSuite() { Host.Log("Heyzap mediation test suite opened"); }

        // For the tests: a device where Heyzap never ran.
        public static void Reset() { started = false; }
    }

    public class HZBannerShowOptions
    {
        public const string POSITION_TOP = "top", POSITION_BOTTOM = "bottom";
        public string Position = POSITION_BOTTOM;
    }

    public static class HZBannerAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        public static void SetDisplayListener(AdDisplayListener listener) { }
        public static void ShowWithOptions(HZBannerShowOptions options) { Host.Log("Heyzap banner shown at " + options.Position); }
        public static void Hide() { Host.Log("Heyzap banner hidden"); }
        public static void Destroy() { Host.Log("Heyzap banner destroyed"); }
    }

    // The full-screen ads: one listener and one availability per kind.
    public class HZFullScreenAd<T>
    {
        public delegate void AdDisplayListener(string adState, string adTag);
        static AdDisplayListener listener;

        public static void SetDisplayListener(AdDisplayListener displayListener) { listener = displayListener; }

        public static bool IsAvailable() { return HeyzapAds.started; }

        public static void Show()
        {
            listener?.Invoke("show", "default");
            Host.Log("Heyzap " + typeof(T).Name + " playing, game volume " + AudioListener.volume);
            if (typeof(T) == typeof(HZIncentivizedAd)) listener?.Invoke("incentivized_result_complete", "default");
            listener?.Invoke("hide", "default");
        }
    }

    public class HZInterstitialAd : HZFullScreenAd<HZInterstitialAd> { }
    public class HZVideoAd : HZFullScreenAd<HZVideoAd> { }
    public class HZIncentivizedAd : HZFullScreenAd<HZIncentivizedAd> { }
}
