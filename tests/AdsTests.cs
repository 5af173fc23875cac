using UnityEngine;
using Xunit;

public class AdsTests
{
    [Fact]
    public void HeyzapStartsOncePerRunWithABannerUnlessAdsAreRemoved()
    {
        Play.Load("Menu_Scene");
        // A second scene in the same run must not start Heyzap or show the banner again, hence the
        // counts of 1.
        Host.LoadScene("Map_Scene");
        Host.Frame();
        Assert.Equal(1, Play.Count("Heyzap started for " + CommonPluginConfig.publisherID));
        Assert.Equal(1, Play.Count("Heyzap banner shown at bottom"));
        Host.PressKey(KeyCode.Escape);
        Assert.True(Play.Logged("Heyzap back press"));
        Play.Get<AdsManager>("AdsManager").ShowMediationSuite();
        Assert.True(Play.Logged("mediation test suite opened"));

        Play.Load("Menu_Scene", adsRemoved: true);
        Assert.False(Play.Logged("Heyzap started") || Play.Logged("banner"));
    }

    [Fact]
    public void ARewardedVideoGivesCoinsOrALifeWithTheGameMutedWhileItPlays()
    {
        Play.Load("Menu_Scene");
        Play.Menu.ShowCurrencyShop();
        Play.Get<BHVideoReward>("VideoReward").OnCoinsVideoClick();
        // The stub logs AudioListener.volume while the ad plays, so 0 here means the game muted
        // itself before Show; the next checks expect it back at 1 and the ad flags cleared after
        // the stub's hide callback.
        Assert.True(Play.Logged("HZIncentivizedAd playing, game volume 0"));
        Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(AdsManager.isAdPlaying || Play.Menu.hasCalledAd);

        Play.Status = GameState.GameOver;
        // Game over leaves 4 lives; the life video is expected to raise that to 5 and leave Gems
        // at the 5 paid by the coin video.
        Assert.Equal(4, PlayerPrefs.GetInt("Lifes"));
        Play.Menu.ShowLifeShop();
        Play.Get<BHVideoReward>("LifeVideoReward").OnLifeVideoClick();
        Assert.Equal(5, PlayerPrefs.GetInt("Lifes"));
        Assert.Equal(5, PlayerPrefs.GetInt("Gems"));
    }

    [Fact]
    public void WithoutInternetOrWithoutAVideoTheNoVideoMenuSaysWhy()
    {
        Play.Load("Menu_Scene");
        Play.Menu.ShowCurrencyShop();
        BHBoostVariables.ColorBallBoost = true;
        // With no network the click must call no ad; the menu gives the internet reason and the
        // ColorBall boost set just before is cleared.
        Host.reachability = NetworkReachability.NotReachable;
        Play.Get<BHVideoReward>("VideoReward").OnCoinsVideoClick();
        Assert.Equal("Internet Connection", Play.Menu.MenuNoVideo.GetComponent<BHNoVideoAd>().scenarioText.text);
        Assert.False(Play.Menu.isWaitingForCoinsReward || Play.Menu.hasCalledAd || BHBoostVariables.ColorBallBoost);
        Assert.True(Play.Menu.MenuNoVideo.activeSelf);

        // With ads removed Heyzap never starts, so the stub's IsAvailable answers false and the
        // menu gives the video reason instead.
        Play.Load("Menu_Scene", adsRemoved: true);
        Play.Menu.ShowLifeShop();
        Play.Get<BHVideoReward>("LifeVideoReward").OnLifeVideoClick();
        Assert.Equal("Video Ad", Play.Menu.MenuNoVideo.GetComponent<BHNoVideoAd>().scenarioText.text);
        Assert.False(Play.Menu.isWaitingForLifeReward || AdsManager.isAdPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("Gems"));
    }

    [Fact]
    public void InterstitialsShowWhenAvailable()
    {
        Play.Load("Game_Scene");
        // Both interstitial paths run through the stub's listeners: the video mutes the game while
        // playing, and the plain interstitial's hide event is logged; with ads removed each logs
        // that it is not available.
        CommonPluginClass.playInterstitialVideoAd();
        Assert.True(Play.Logged("HZVideoAd playing, game volume 0"));
        Assert.Equal(1f, AudioListener.volume);
        AdsManager.ShowInterstitialWithoutVideo();
        Assert.True(Play.Logged("heyzap interstitial without video : hide"));

        Play.Load("Game_Scene", adsRemoved: true);
        CommonPluginClass.playInterstitialVideoAd();
        AdsManager.ShowInterstitialWithoutVideo();
        Assert.True(Play.Logged("heyzap interstitial video not available"));
        Assert.True(Play.Logged("heyzap interstitial without video not available"));
    }
}
