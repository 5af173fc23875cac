/*
 * Builds the three scenes in code for Host: Register pairs each scene name with a builder, and
 * each builder creates a HUD root, passes it to Common for the objects every scene shares, then
 * adds its own. Make and Add create and parent objects, Set writes private fields by reflection,
 * and Picture gives an Image an empty named sprite. Common fills BHManageMenu's popup fields from
 * their names and returns the menu, so Game can replace its PowerupReward and point it at the UI
 * element manager. Later steps read components that earlier steps added, so their order matters.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using InitScriptName;

/// <summary>
/// The game's three scenes, built in code with each script on the object where the game uses it.
/// Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.RegisterScene("Menu_Scene", Menu);
        Host.RegisterScene("Map_Scene", Map);
        Host.RegisterScene("Game_Scene", Game);
    }

    /// <summary>
    /// The listed components are added by the GameObject constructor; the parent is set before
    /// SetActive, so passing false leaves the object inactive in place under that parent.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The object gets a RectTransform like a UI element, and the new T component is returned, not
    /// the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active, typeof(RectTransform)).AddComponent<T>();
    }

    static void Set(object target, string field, object value)
    {
        // NonPublic lets private fields such as InternetCheck's _internetUnavailablePanel be set;
        // an unknown name gives a null FieldInfo and throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Image Picture(string name, GameObject parent, bool active = true)
    {
        // Each picture gets a new Sprite named after its object, with no art.
        var image = Add<Image>(name, parent, active);
        image.sprite = new Sprite { name = name };
        return image;
    }

    // What every scene holds: the game's managers, the loading canvas, the popups and the buttons.
    static BHManageMenu Common(GameObject hud)
    {
        // Named MainCamera because Game finds the camera by that name for BHSuperWideScript.
        Make("MainCamera").AddComponent<Camera>();
        Make("EventGame").AddComponent<BHEventGame>();
        Make("InitScript").AddComponent<BHInitScript>();
        // Music gets a separate child AudioSource, so PauseMusic pauses it without touching the
        // source on this object.
        var sound = Make("SoundManager", null, true, typeof(AudioSource)).AddComponent<BHSoundManager>();
        sound.music = Make("Music", sound.gameObject).AddComponent<AudioSource>();
        sound.insuffCoins = new AudioClip { name = "insuffCoins" };
        sound.coins = new AudioClip { name = "coins" };
        sound.boxShake = new AudioClip { name = "boxShake" };
        sound.bubbleLaunch = new[] { new AudioClip { name = "bubbleLaunch1" }, new AudioClip { name = "bubbleLaunch2" } };
        Make("AdsManager").AddComponent<AdsManager>();
        Make("IAPPurchaser").AddComponent<IAPPurchaser>();
        Make("FirebaseAnalytics").AddComponent<FirebaseAnalyticsManager>();
        Make("BackButton").AddComponent<BHBackButtonScript>();
        Make("DebugScript").AddComponent<BHDebugScript>();
        Make("LoadingScreen").AddComponent<BHLoadingScreen>();
        var loading = Make("canvas_loading");
        Make("LoadingPanel", loading);
        Make("loading_bubbles");
        var ambience = Make("ambience", null, true, typeof(AudioSource));
        ambience.AddComponent<BHAudioSelfCheck>();

        var canvas = Make("Canvas", null, true, typeof(RectTransform), typeof(GraphicRaycaster));
        canvas.transform.localPosition = new Vector3(540, 960);
        // Each builder makes its HUD at the root, and it is moved under the canvas here.
        hud.transform.parent = canvas.transform;
        var menu = Make("MenuManager").AddComponent<BHManageMenu>();
        menu.raycaster = canvas.GetComponent<GraphicRaycaster>();
        menu.TargetIcon = Make("TargetIcon", hud);
        // Every public GameObject field that is still null and whose name starts with Menu, ends
        // with Banner or Popup, or is CongratulationsMenu gets an inactive canvas child of the
        // same name with BHManageAnimation; MenuPause, for one, becomes an inactive object named
        // MenuPause. Because they are inactive, OnEnable does not run, so none is listed as an
        // open popup until it is shown.
        foreach (var field in typeof(BHManageMenu).GetFields())
            if (field.FieldType == typeof(GameObject) && field.GetValue(menu) == null && (field.Name.StartsWith("Menu") || field.Name.EndsWith("Banner") || field.Name.EndsWith("Popup") || field.Name == "CongratulationsMenu"))
                field.SetValue(menu, Make(field.Name, canvas, false, typeof(RectTransform), typeof(BHManageAnimation)));

        var noInternet = Make("NoInternetPanel", canvas, false);
        var internet = Make("InternetCheck").AddComponent<InternetCheck>();
        // The HUD is the only entry in _disableObjects.
        Set(internet, "_internetUnavailablePanel", noInternet);
        Set(internet, "_disableObjects", new List<GameObject> { hud });

        var network = Make("Network").AddComponent<BHManageNetwork>();
        // Two Facebook holders, one with showIfLogged false and one with it true, each with its
        // own Button child.
        foreach (var logged in new[] { false, true })
        {
            var holder = Add<BHButtonFacebook>(logged ? "FacebookLogOut" : "FacebookLogIn", hud);
            holder.showIfLogged = logged;
            holder.button = Make(logged ? "LogOutButton" : "LogInButton", holder.gameObject, true, typeof(RectTransform), typeof(Button));
        }
        Make("RemoveAdsButton", hud, true, typeof(RectTransform), typeof(Button)).AddComponent<BHAdSelfCheck>();

        // These popups come from the field loop above, which must run first or they would be null.
        menu.PowerupReward = Offer("PowerupReward", menu.MenuPowerup);
        menu.VideoReward = Make("VideoReward", menu.MenuCurrencyShop, true, typeof(RectTransform), typeof(Button));
        menu.VideoReward.AddComponent<BHVideoReward>();
        menu.LifeVideoReward = Make("LifeVideoReward", menu.MenuLifeShop, true, typeof(RectTransform), typeof(Button));
        menu.LifeVideoReward.AddComponent<BHVideoReward>();
        // boostSprites follow BHBoostType order because SetIconSprite indexes the array by the
        // enum value.
        var purchased = menu.MenuPurchased.AddComponent<BHPurchasedMenu>();
        purchased.icon = Add<Image>("Icon", menu.MenuPurchased);
        purchased.boostSprites = new[] { new Sprite { name = "ExtraBallBoost" }, new Sprite { name = "ColorBallBoost" } };
        menu.MenuNoVideo.AddComponent<BHNoVideoAd>().scenarioText = Add<Text>("Text", menu.MenuNoVideo);
        menu.MenuPause.AddComponent<BHMenuPause>();
        var fade = Picture("Fade", menu.MenuPause);
        fade.color = new Color(0, 0, 0, 0.6f);
        fade.gameObject.AddComponent<BHFadeScript>();
        menu.PreWinBanner.AddComponent<BHPreWinBanner>();
        menu.MenuInstructions.AddComponent<BHPreTutorial>();
        // Stars starts inactive as the only target, with a one-second waitTime.
        var win = menu.MenuWin.AddComponent<BHDelayedActivation>();
        win.targets = new[] { Make("Stars", menu.MenuWin, false) };
        win.waitTime = 1f;
        Make("WinEffect", menu.MenuWin).AddComponent<BHAutoDestroy>();

        var tutorial = menu.MenuTutorial.AddComponent<BHTutorialScript>();
        tutorial.horizontalScroll = Add<Scrollbar>("PageScroll", menu.MenuTutorial);
        tutorial.prevButton = Add<Button>("PrevButton", menu.MenuTutorial);
        tutorial.nextButton = Add<Button>("NextButton", menu.MenuTutorial);
        var pages = menu.MenuTutorial.AddComponent<BHScrollTextParent>();
        // The array length comes from the BHTutorialScript just added, so the tutorial must be
        // added first; there is one Page scrollbar per page.
        pages.pageScrollbars = new Scrollbar[tutorial.numberOfPages];
        for (int i = 0; i < pages.pageScrollbars.Length; i++) pages.pageScrollbars[i] = Add<Scrollbar>("Page" + (i + 1), menu.MenuTutorial);

        var credits = menu.MenuCredits.AddComponent<BHCreditsAlign>();
        credits.children = new Transform[4];
        // Each child goes to the index paired with its name, 0 to 3.
        foreach (var (name, i) in new[] { ("Title", 0), ("Names", 1), ("CloseButton", 2), ("RateButton", 3) })
            credits.children[i] = Make(name, menu.MenuCredits, true, typeof(RectTransform)).transform;
        return menu;
    }

    // An offer of one random boost or power-up: its first child holds the six picks, in the order
    // BHRandomBooster indexes them.
    static GameObject Offer(string name, GameObject parent)
    {
        var offer = Make(name, parent, true, typeof(RectTransform));
        var picks = Make("Picks", offer, true, typeof(RectTransform));
        var booster = offer.AddComponent<BHRandomBooster>();
        booster.videoIcons = new[] { Make("VideoIcon", offer) };
        // The picks are made inactive in the order extra, color, leaf, water, fire, triple, the
        // same names as the keys of BHBoostVariables.powerUpsList.
        Add<BHPowerBoost>("extra", picks, false).boostType = BHBoostType.ExtraBallBoost;
        Add<BHPowerBoost>("color", picks, false).boostType = BHBoostType.ColorBallBoost;
        foreach (var (pick, powerup) in new[] { ("leaf", Powerups.GROW), ("water", Powerups.WATER), ("fire", Powerups.FIRE), ("triple", Powerups.TRIPLE) })
        {
            var item = Add<BHPowerup>(pick, picks, false);
            item.thisBallPowerup = powerup;
            // Each power-up pick gets an inactive Check child, the object that DisableCheck hides.
            item.check = Make("Check", item.gameObject, false);
        }
        return offer;
    }

    static void Menu()
    {
        var hud = Make("MenuButtons", null, true, typeof(RectTransform));
        Common(hud);
        Make("PlayButton", hud, true, typeof(RectTransform), typeof(Button)).AddComponent<BHButtonAnimation>();
        Picture("Title", hud).gameObject.AddComponent<BHTitleEffect>();
        var cloth = Picture("Cloth", hud);
        // The cloth image starts with nothing filled.
        cloth.fillAmount = 0f;
        cloth.gameObject.AddComponent<BHClothUnfoldScript>();
        Make("MoveSample").AddComponent<MoveSample>();
        Make("RotateSample").AddComponent<RotateSample>();
        Make("SampleInfo").AddComponent<SampleInfo>();
    }

    static void Map()
    {
        var hud = Make("MapButtons", null, true, typeof(RectTransform));
        Common(hud);
        var mapCanvas = Make("MapCanvas", null, true, typeof(RectTransform));
        Make("TopPanel", mapCanvas, true, typeof(RectTransform));
        mapCanvas.AddComponent<BHCanvasAnimation>();
        var cub = Make("Cub", null, true, typeof(Animator));
        // The Animator is created with the object, so GetComponent finds it for BHCubBubble.anim.
        cub.AddComponent<BHCubBubble>().anim = cub.GetComponent<Animator>();
    }

    static void Game()
    {
        // LimitAmount is static, so the 20 set here stays after this scene is left.
        BHLevelData.LimitAmount = 20;
        var hud = Make("GameHud", null, true, typeof(RectTransform));
        var menu = Common(hud);
        var main = Make("MainGame").AddComponent<BHMainGameScript>();
        var holder = Make("LaunchBallHolder");
        var square = Make("CatapultSquare", holder).AddComponent<BHSquareScript>();
        main.boxCatapult = square.gameObject;
        // One ball is both the main game's launching ball and the ball the catapult square holds;
        // BHLampScript puts power-ups on it.
        main.lauchingBall = square.Busy = Make("Ball", square.gameObject).AddComponent<BHBall>();
        var creator = Make("BallCreator").AddComponent<BHBallCreator>();
        var line = Make("Line").AddComponent<BHLineDrawer>();
        Make("LightContainer", null, false);
        var character = Make("Character", null, true, typeof(Animator));
        character.AddComponent<BHCharacterAnimation>();
        character.transform.localPosition = new Vector3(0, -5);

        var lamps = Make("Lamps", hud, true, typeof(RectTransform));
        var lampList = new List<Transform>();
        var posts = new List<Transform>();
        // Four lamps in the order GROW, WATER, FIRE, TRIPLE; names take the list count before the
        // add, so they run Lamp0 to Lamp3 and LampPost0 to LampPost3.
        foreach (var powerup in new[] { Powerups.GROW, Powerups.WATER, Powerups.FIRE, Powerups.TRIPLE })
        {
            var lamp = Add<BHLampScript>("Lamp" + lampList.Count, lamps);
            lamp.powerup = powerup;
            lamp.fillRect = Add<Image>("Fill", lamp.gameObject);
            // An empty fill makes OnLampClick return at once until the lamp is filled.
            lamp.fillRect.fillAmount = 0f;
            lamp.lampUnfilled = Add<Image>("Unfilled", lamp.gameObject);
            lamp.anim = lamp.gameObject.AddComponent<Animator>();
            lamp.lampLight = Make("Light", lamp.gameObject, false);
            lampList.Add(lamp.transform);
            posts.Add(Make("LampPost" + posts.Count, hud, true, typeof(RectTransform)).transform);
        }
        // The four lamps are the only children of Lamps, the transform BHLampArrange walks.
        lamps.AddComponent<BHLampArrange>();

        var treasure = Make("boxTreasure", hud, true, typeof(RectTransform), typeof(Animator));
        treasure.AddComponent<BHTreasureScript>();
        var magicBall = Make("MagicBall", hud, true, typeof(RectTransform));
        // This replaces the PowerupReward that Common put in MenuPowerup with one on the HUD; the
        // first one stays in the scene.
        menu.PowerupReward = Offer("PowerupReward", hud);

        var wide = Make("SuperWide").AddComponent<BHSuperWideScript>();
        // Finds the active camera that Common made, since GameObject.Find sees only active
        // objects.
        wide.mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
        wide.hazelCharacter = character.transform;
        wide.octopusAndTeam = new[] { Make("Octopus").transform, Make("Team").transform };
        wide.launchBallsPoints = new[] { Make("LaunchPoint1").transform, Make("LaunchPoint2").transform };
        wide.switchBallButton = Make("SwitchBallButton").transform;
        wide.magicBall = magicBall.transform;
        wide.treasureBox = treasure.transform;
        wide.lamps = lampList.ToArray();
        wide.lampPosts = posts.ToArray();
        wide.meshParent = Make("MeshParent").transform;
        wide.ballCreator = creator;

        var elements = Make("UIElements").AddComponent<BHUIElementsManager>();
        // The order fixes the indexes: MovesPanel sits at 3, the one scaled below.
        elements.elements = new[] { holder, Make("ScorePanel", hud), character, Make("MovesPanel", hud), lamps, treasure };
        elements.elements[3].transform.localScale = new Vector3(0.8f, 0.8f, 1);
        // The menu gets the manager's object, not the component.
        menu.UiElementManager = elements.gameObject;

        var editor = Make("LevelEditor").AddComponent<BHLevelEditorBase>();
        editor.items.Add(new ItemKind { appearBallAfterDestroyNum = 1 });
        editor.items.Add(new ItemKind { powerUp = Powerups.FIRE });
        Make("FallingBubble").AddComponent<BHDepthDestroy>();
        Make("Particles", null, true, typeof(ParticleSystem), typeof(Renderer)).AddComponent<BHParticleSorting>();
    }
}
