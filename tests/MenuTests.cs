/*
 * Checks the menu side of game status changes. Setting BHEventGame's status opens the matching
 * popup, and each Show method opens its window with its sound and any gems. Escape closes the
 * newest popup or, with none open, pauses play, leaves the map or asks to exit the menu, and
 * regaining focus in play pauses after a delay. Open popups are tracked in currentActivePopup in
 * the order they were opened.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StatusChangesOpenTheirPopups()
    {
        Play.Load("Map_Scene");
        Play.Status = GameState.PlayMenu;
        Assert.True(Play.Menu.MenuPowerup.activeSelf);
        // Setting the status it already has must not reopen a popup closed by hand.
        Play.Menu.MenuPowerup.SetActive(false);
        Play.Status = GameState.PlayMenu;
        Assert.False(Play.Menu.MenuPowerup.activeSelf);

        Play.Status = GameState.WinMenu;
        Assert.True(Play.Menu.MenuWin.activeSelf);
        Assert.True(Play.Logged("Waiting for effects Win: true"));
        Play.Status = GameState.GameOver;
        Assert.True(Play.Menu.MenuFailed.activeSelf);
        // GameOver opens the failed menu and leaves 4 lives, matching the ads tests.
        Assert.Equal(4, PlayerPrefs.GetInt("Lifes"));
        Play.Status = GameState.Pause;
        Assert.True(Play.Menu.MenuPause.activeSelf);
        Assert.False(BHSoundManager.Instance.music.isPlaying);
        Assert.True(Play.Logged("Sound Music paused"));
        // Each banner shows for its status, and the first stays up when the second comes.
        Play.Status = GameState.PreFailed;
        Play.Status = GameState.PrePlayBanner;
        Assert.True(Play.Menu.PreFailedBanner.activeSelf && Play.Menu.PrePlayBanner.activeSelf);
    }

    [Fact]
    public void WindowsOpenWithTheirStatusSoundAndReward()
    {
        Play.Load("Menu_Scene");
        Play.Status = GameState.Playing;
        // The first three windows leave the status at Playing while NotEnoughCoins sets Menu;
        // three of the four play insuffCoins. ShowPostSuccessWindow pays 10 gems, and two windows
        // play the coins sound.
        Play.Menu.ShowNoExtraMoves();
        Play.Menu.ShowNoColorBall();
        Play.Menu.ShowExitConfirm();
        Assert.Equal(GameState.Playing, Play.Status);
        Play.Menu.ShowNotEnoughCoins();
        Assert.Equal(GameState.Menu, Play.Status);
        Assert.Equal(3, Play.Count("plays once insuffCoins"));
        Play.Menu.ShowPurchased(BHBoostType.ColorBallBoost);
        // The purchased window's icon takes the sprite named after the boost type.
        Assert.Equal("ColorBallBoost", Play.Menu.MenuPurchased.GetComponent<BHPurchasedMenu>().icon.sprite.name);
        Play.Menu.ShowPostSuccessWindow();
        Assert.Equal(10, PlayerPrefs.GetInt("Gems"));
        Play.Menu.ShowRemovedAdsWindow();
        Assert.Equal(2, Play.Count("plays once coins"));
        foreach (var popup in new[] { Play.Menu.MenuNoExtraMoves, Play.Menu.MenuNoColorBall, Play.Menu.MenuExitConfirm, Play.Menu.MenuNotEnoughCoins, Play.Menu.MenuPurchased, Play.Menu.MenuPostSuccess, Play.Menu.MenuRemovedAds })
            Assert.True(popup.activeSelf);
    }

    [Theory]
    [InlineData("Menu_Scene")]
    [InlineData("Map_Scene")]
    [InlineData("Game_Scene")]
    public void BackClosesTheTopPopup(string scene)
    {
        Play.Load(scene);
        Play.Menu.ShowCreditsWindow();
        Play.Menu.ShowInstructionsWindow();
        // The list holds the open popups oldest first; Escape closes only the last one,
        // Instructions, and drops it from the list.
        Assert.Equal(new[] { Play.Menu.MenuCredits, Play.Menu.MenuInstructions }, Play.Menu.currentActivePopup);
        Host.PressKey(KeyCode.Escape);
        Assert.False(Play.Menu.MenuInstructions.activeSelf);
        Assert.Equal(new[] { Play.Menu.MenuCredits }, Play.Menu.currentActivePopup);
    }

    [Fact]
    public void PopupsCloseThroughTheirOwnButtons()
    {
        Play.Load("Game_Scene");
        Play.Menu.ShowInstructionsWindow();
        // Each popup is closed through its own path rather than Escape: Stop hides the
        // instructions, the pause menu's back button moves to WaitAfterClose, and the pre-win
        // banner's Stop opens the win menu; afterwards no inactive popup may remain listed.
        Play.Menu.MenuInstructions.GetComponent<BHPreTutorial>().Stop();
        Assert.False(Play.Menu.MenuInstructions.activeSelf);
        Play.Status = GameState.Pause;
        Play.Menu.MenuPause.GetComponent<BHManageAnimation>().OnBackButtonPress();
        Assert.Equal(GameState.WaitAfterClose, Play.Status);
        Play.Menu.PreWinBanner.SetActive(true);
        Play.Menu.PreWinBanner.GetComponent<BHPreWinBanner>().Stop();
        Assert.Equal(GameState.WinMenu, Play.Status);
        Assert.True(Play.Menu.MenuWin.activeSelf);
        Assert.Empty(Play.Menu.currentActivePopup.FindAll(p => !p.activeSelf));
    }

    [Fact]
    public void BackWithNoPopupPausesTheGameLeavesTheMapAndAsksToExitTheMenu()
    {
        Play.Load("Game_Scene");
        // While a LightContainer exists Escape does nothing in play. Without it, Escape pauses,
        // resets the line's lastMousePos to zero and sets isPauseCaught, which must be cleared
        // after half a second.
        var light = new GameObject("LightContainer");
        Play.Status = GameState.Playing;
        Host.PressKey(KeyCode.Escape);
        Assert.Equal(GameState.Playing, Play.Status);
        Object.Destroy(light);
        Play.Get<BHLineDrawer>("Line").lastMousePos = new Vector3(1, 2);
        Host.PressKey(KeyCode.Escape);
        Assert.True(Play.Menu.MenuPause.activeSelf);
        Assert.True(BHEventGame.Instance.isPauseCaught);
        Assert.Equal(Vector3.zero, Play.Get<BHLineDrawer>("Line").lastMousePos);
        Host.Run(0.5f);
        Assert.False(BHEventGame.Instance.isPauseCaught);

        Play.Load("Map_Scene");
        // On the map Escape shows the loading panel, and the Menu scene is active after one frame;
        // there Escape opens the exit confirmation.
        Host.PressKey(KeyCode.Escape);
        Assert.True(Play.Find("LoadingPanel").activeSelf);
        Assert.False(BHLoadingScreen.Instance.hasDoneLoadingScene);
        Host.Frame();
        Assert.Equal("Menu_Scene", SceneManager.GetActiveScene().name);
        Host.PressKey(KeyCode.Escape);
        Assert.True(Play.Menu.MenuExitConfirm.activeSelf);
    }

    [Fact]
    public void RegainingFocusInPlayPausesUnlessSomethingIsAwaited()
    {
        Play.Load("Game_Scene");
        Play.Status = GameState.Playing;
        // While each of the three waiting flags is set, regaining focus must not pause the game;
        // each flag is cleared only after half a second has run.
        foreach (var wait in new System.Action<bool>[] { w => Play.Menu.isWaitingForPowerupReward = w, w => Play.Menu.isWaitingForCoinsReward = w, w => BHMainGameScript.Instance.isWaitingForCatapultBall = w })
        {
            wait(true);
            Host.Focus(true);
            Host.Run(0.5f);
            wait(false);
        }
        // Losing focus never pauses. After focus returns the pause must come between 0.25 and 0.35
        // seconds of run time: still Playing at 0.25, paused by 0.35.
        Host.Focus(false);
        Host.Run(0.5f);
        Assert.Equal(GameState.Playing, Play.Status);
        Host.Focus(true);
        Host.Run(0.25f);
        Assert.Equal(GameState.Playing, Play.Status);
        Host.Run(0.1f);
        Assert.Equal(GameState.Pause, Play.Status);
        Assert.True(Play.Menu.MenuPause.activeSelf);
    }
}
