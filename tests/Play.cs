using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a test on a new device with one of the start's scenes loaded and its first frame run.
/// </summary>
public static class Play
{
    /// <summary>
    /// Runs once, before the first member of Play is used, so every test finds the scenes
    /// registered.
    /// </summary>
    static Play()
    {
        Scenes.Register();
        Host.echo = false;
    }

    public static void Load(string scene, int width = 1080, int height = 1920, bool adsRemoved = false)
    {
        Host.Reset();
        Heyzap.HeyzapAds.Reset();
        if (Facebook.Unity.FB.IsLoggedIn) Facebook.Unity.FB.LogOut();
        AdsManager.isAdCalled = AdsManager.isAdPlaying = false;
        FirebaseAnalyticsManager.isAnalyticsCalled = false;
        // The purchaser's static store fields are cleared by reflection, public or not, so no
        // store from an earlier test is kept; a renamed field makes GetField return null and Load
        // throw.
        foreach (var name in new[] { "m_Purchaser", "m_StoreController", "m_StoreExtensionProvider" })
            typeof(IAPPurchaser).GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).SetValue(null, null);
        // Every power-up entry is zeroed, which leaves all of them offerable until a test calls
        // Offer.
        foreach (var key in BHBoostVariables.powerUpsList.Keys.ToList()) BHBoostVariables.powerUpsList[key] = 0;
        BHBoostVariables.ResetBoosts();
        BHBoostVariables.ResetPowerup();
        BHDebugScript.Instance = null;
        Host.screenWidth = width;
        Host.screenHeight = height;
        // The preference is set before the scene loads, so the scene's start-up already sees ads
        // removed, as the ads tests expect of Heyzap.
        if (adsRemoved) PlayerPrefs.SetInt("RemoveAds", 1);
        Host.LoadScene(scene);
        Host.Frame();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static BHManageMenu Menu { get { return BHManageMenu.Instance; } }

    public static GameState Status
    {
        get { return BHEventGame.Instance.GameStatus; }
        set { BHEventGame.Instance.GameStatus = value; }
    }

    /// <summary>
    /// Matching is by substring on each log line, so Logged("Heyzap started") also matches "Heyzap
    /// started for" with any id, and Count counts lines, not occurrences.
    /// </summary>
    public static bool Logged(string text) { return Host.log.Any(l => l.Contains(text)); }

    public static int Count(string text) { return Host.log.Count(l => l.Contains(text)); }

    public static void NoErrors() { Assert.DoesNotContain(Host.log, l => l.StartsWith("Exception")); }

    // Only these power-ups may be offered.
    public static void Offer(params string[] keys)
    {
        foreach (var key in BHBoostVariables.powerUpsList.Keys.ToList()) BHBoostVariables.powerUpsList[key] = keys.Contains(key) ? 0 : -1;
    }
}
