/*
 * Drives the game's popup menus. Awake registers the instance as Instance, and OnEnable subscribes
 * to BHEventGame status changes, opening the popup that matches each state: win, failed, pause or
 * a banner. The public Show methods mostly set the game status to Menu and then activate their
 * popup. Rewarded-video results run through three waiting flags: RewardVideoPresents grants a
 * reward by the first flag that is set, and ShowNoVideoMenu clears all of them along with the
 * boost state.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.Purchasing;
using InitScriptName;
using UnityEngine.UI;

public class BHManageMenu : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the latest instance. OnStatusChanged and ShowNoVideoMenu reach their flags
    /// through it rather than through this.
    /// </summary>
    public static BHManageMenu Instance;

    public GraphicRaycaster raycaster;
    // for popups
    public GameObject MenuLevelLocked;
    public GameObject MenuPause;
    public GameObject MenuWin;
    public GameObject MenuFailed;
    public GameObject MenuQuitConfirm;
    public GameObject MenuExitConfirm;
    public GameObject MenuCurrencyShop;
    public GameObject MenuNotEnoughCoins;
    public GameObject MenuNoExtraMoves;
    public GameObject MenuNoColorBall;
    public GameObject PrePlayBanner;
    public GameObject PreFailedBanner;
    public GameObject PreWinBanner;
    public GameObject RewardPopup;
    public GameObject MenuPowerup;
    public GameObject MenuBooster;
    public GameObject MenuLifeShop;
    public GameObject MenuLifeFull;
    public GameObject MenuBoostShop;
    public GameObject MenuSettings;
    public GameObject MenuPurchased;
    public GameObject MenuTutorial;
    public GameObject Loading;
    public GameObject CongratulationsMenu;
    public GameObject MenuNoVideo;
    public GameObject LoadingBubbles;
    public GameObject TargetIcon;
    public GameObject MenuCredits;
    public GameObject MenuInstructions;
    public GameObject MenuPostSuccess;
    public GameObject MenuRemovedAds;
    public GameObject UiElementManager;

    public List<GameObject> currentActivePopup;
    public GameObject VideoReward;
    public GameObject LifeVideoReward;
    public GameObject PowerupReward;

    public bool isPanelHidden = false;
    public bool hasCalledAd = false;
    /// <summary>
    /// Gates the powerup popup on PlayMenu. It is cleared once that popup has been shown, and by
    /// ShowNoVideoMenu.
    /// </summary>
    public bool isMapVisible = true;

    /// <summary>
    /// RewardVideoPresents reads these in the order coins, powerup, life, and acts only on the
    /// first one that is true.
    /// </summary>
    public bool isWaitingForCoinsReward = false;
    public bool isWaitingForPowerupReward = false;
    public bool isWaitingForLifeReward = false;

    public bool _isSettingsOpen = false;



    public delegate void MenuDelegate();
    /// <summary>
    /// Invoked when non-null after the WinMenu and GameOver states, and after PlayMenu while the
    /// map is flagged visible.
    /// </summary>
    public static MenuDelegate OnMenuLeadboard;


    void OnEnable()
    {
        // Pairing this with the unsubscribe in OnDisable keeps a disabled or destroyed menu from
        // reacting. Awake runs first, so Instance is set before the handler uses it.
        BHEventGame.OnStatus += OnStatusChanged;


        // The loading panel is the first child of canvas_loading. It and the loading bubbles start
        // hidden each time this component is enabled.
        Loading = GameObject.Find("canvas_loading").transform.GetChild(0).gameObject;
        if (Loading != null)
        {
            Loading.SetActive(false);
        }

        LoadingBubbles = GameObject.Find("loading_bubbles");
        if (LoadingBubbles != null)
        {
            LoadingBubbles.SetActive(false);
        }
    }

    void OnDisable()
    {
        BHEventGame.OnStatus -= OnStatusChanged;
    }

    void OnStatusChanged(GameState status)
    {
        // The powerup popup appears only without the remove-ads purchase, and clearing
        // isMapVisible stops it from reappearing on later PlayMenu events. The leaderboard
        // callback fires either way.
        if (status == GameState.PlayMenu && Instance.isMapVisible)
        {
            if (!CommonPluginClass.isRemoveAdsPurchased())
            {
                MenuPowerup.SetActive(true);
                Instance.isMapVisible = false;
            }
            if (OnMenuLeadboard != null) OnMenuLeadboard();
        }
        if (status == GameState.WinMenu)
        {
            // Stores the pending-effects flag as the string true before the win popup opens. The
            // print reads it back with false as the default.
            PlayerPrefs.SetString("WaitingForOpeningEffects", "true");
            print("Waiting for effects Win: " + PlayerPrefs.GetString("WaitingForOpeningEffects", "false"));
            MenuWin.SetActive(true);
            if (OnMenuLeadboard != null) OnMenuLeadboard();
        }

        if (status == GameState.GameOver)
        {
            MenuFailed.SetActive(true);
            BHInitScript.Instance.SpendLife(1);
            if (OnMenuLeadboard != null) OnMenuLeadboard();

        }

        if (status == GameState.Pause)
        {
            BHSoundManager.Instance.PauseMusic(true);
            MenuPause.SetActive(true);

        }

        if (status == GameState.PreFailed)
        {

            PreFailedBanner.SetActive(true);
        }

        if (status == GameState.PrePlayBanner)
        {
            PrePlayBanner.SetActive(true);


        }

        if (status == GameState.WinBanner)
        {

        }
    }

    //event handler for x(button) clicked
    public void OnCloseMenuEvent()
    {

    }


    void Awake()
    {
        Instance = this;
        currentActivePopup = new List<GameObject>();
    }

    //Menu functions

    public void ShowLevelLocked()
    {
        // The status is set to Menu before activation, so code in the popup's own OnEnable already
        // sees the Menu state.
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuLevelLocked.SetActive(true);

    }

    //Menu functions
    public void ShowBoosterPopup()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuBooster.SetActive(true);
    }


    public void ShowCurrencyShop()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuCurrencyShop.SetActive(true);
    }

    public void ShowLifeShop()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuLifeShop.SetActive(true);
    }

    public void ShowLifeFull()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuLifeFull.SetActive(true);
    }

    public void ShowPurchased(BHBoostType bType)
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuPurchased.GetComponent<BHPurchasedMenu>().SetIconSprite(bType);
        MenuPurchased.SetActive(true);
    }

    public void ShowTutorialWindow()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuTutorial.SetActive(true);
    }

    public void ShowQuitConfirm()
    {
        // The quit and exit confirms leave the game status unchanged, as do the no-moves and
        // no-color-ball popups.
        MenuQuitConfirm.SetActive(true);
    }

    public void ShowExitConfirm()
    {
        MenuExitConfirm.SetActive(true);
    }

    public void ShowNotEnoughCoins()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        // PlayOneShot plays the insufficient-coins clip over the sound manager's AudioSource
        // without stopping whatever clip that source is already playing.
        BHSoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(BHSoundManager.Instance.insuffCoins);
        MenuNotEnoughCoins.SetActive(true);
    }

    public void ShowNoExtraMoves()
    {
        BHSoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(BHSoundManager.Instance.insuffCoins);
        MenuNoExtraMoves.SetActive(true);
    }

    public void ShowNoColorBall()
    {
        BHSoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(BHSoundManager.Instance.insuffCoins);
        MenuNoColorBall.SetActive(true);
    }

    public void ShowNoVideoMenu(string scenarioText)
    {

        // This is the only place where BHEventGame.Instance is null-checked, so this popup can
        // open even when no game event object exists.
        if (BHEventGame.Instance != null)
        {
            BHEventGame.Instance.GameStatus = GameState.Menu;
        }
        // A failed video clears the ad and map flags, all boost and powerup state, and every
        // pending reward flag. After that, RewardVideoPresents grants nothing until a flag is set
        // again.
        Instance.isMapVisible = false;
        Instance.hasCalledAd = false;
        BHBoostVariables.ResetBoosts();
        BHBoostVariables.ResetColorBoost();
        BHBoostVariables.ResetMovesBoost();
        BHBoostVariables.ResetPowerup();
        BHBoostVariables.ResetAssignedPowerups();

        Instance.isWaitingForCoinsReward = false;
        Instance.isWaitingForLifeReward = false;
        Instance.isWaitingForPowerupReward = false;
        MenuNoVideo.GetComponent<BHNoVideoAd>().SetText(scenarioText);
        MenuNoVideo.SetActive(true);
    }

    public void RewardVideoPresents()
    {

        // Example: if coins and a life are both waiting, only 5 coins are granted and the life
        // flag stays set.
        if (isWaitingForCoinsReward)
        {
            VideoReward.GetComponent<BHVideoReward>().GetCoins(5);
        }
        else
        {
            if (isWaitingForPowerupReward)
            {
                PowerupReward.GetComponent<BHRandomBooster>().BoosterEnable();
                // Only the powerup branch moves the game to WaitAfterClose.
                BHEventGame.Instance.GameStatus = GameState.WaitAfterClose;
            }
            else
            {
                if (isWaitingForLifeReward)
                {
                    LifeVideoReward.GetComponent<BHVideoReward>().GetLifes();

                }
            }
        }
    }

    public void ShowInstructionsWindow()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuInstructions.SetActive(true);

    }

    public void ShowPostSuccessWindow()
    {

        BHSoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(BHSoundManager.Instance.coins);
        MenuPostSuccess.SetActive(true);
        BHInitScript.Instance.AddGems(10);
    }

    public void ShowRemovedAdsWindow()
    {

        BHSoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(BHSoundManager.Instance.coins);
        MenuRemovedAds.SetActive(true);
    }

    public void ShowCreditsWindow()
    {
        BHEventGame.Instance.GameStatus = GameState.Menu;
        MenuCredits.SetActive(true);

    }
}
