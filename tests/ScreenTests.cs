/*
 * These tests load a scene through the Play/Host harness, sometimes at a chosen resolution, then
 * advance simulated time with Host.Frame or Host.Run before asserting layout, animation and state.
 * Each test loads its own scene first, because Play.Get and Play.Find read from the loaded scene.
 * Timed checks bracket a transition, asserting once before it should finish and once after, so the
 * tests depend on the durations passed to the scene code.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests
{
    /// <summary>
    /// Each row gives a resolution and the layout the game should reach for it. The 1080x1920 row
    /// expects an unshifted layout with buttonsX 0, while taller ratios widen the camera and move
    /// the buttons.
    /// </summary>
    [Theory]
    [InlineData(1080, 1920, 5f, -5f, 0f, -1.1f, 5.9f)]
    [InlineData(1080, 2160, 7.66f, -5.8f, 70f, -0.15f, 6.6f)]
    [InlineData(1125, 2436, 8.28f, -5.8f, 94.5f, 0.4f, 7.2f)]
    [InlineData(1080, 2280, 8.28f, -5.8f, 94.5f, 0.4f, 7.2f)]
    public void TheGameFitsTheScreenRatio(int width, int height, float camera, float characterY, float buttonsX, float lineY, float topBorder)
    {
        Play.Load("Game_Scene", width, height);
        Assert.Equal(camera, Play.Get<Camera>("MainCamera").orthographicSize);
        Assert.Equal(characterY, Play.Find("Character").transform.position.y, 3);
        // LaunchPoint2 sits 5 units above the character, so the 1080x2160 row expects -5.8 + 5 =
        // -0.8.
        Assert.Equal(characterY + 5, Play.Find("LaunchPoint2").transform.position.y, 3);
        // The waypoint check runs only when buttonsX is positive, so the 1080x1920 row skips it.
        if (buttonsX > 0) Assert.Equal(characterY + 5, BHLineDrawer.waypoints[0].y, 3);
        Assert.Equal(buttonsX, Play.Get<RectTransform>("MagicBall").anchoredPosition.x);
        // The treasure box mirrors the other buttons and is expected at the negated offset.
        Assert.Equal(-buttonsX, Play.Get<RectTransform>("boxTreasure").anchoredPosition.x);
        Assert.Equal(buttonsX, Play.Get<RectTransform>("Lamp3").anchoredPosition.x);
        Assert.Equal(buttonsX, Play.Get<RectTransform>("LampPost0").anchoredPosition.x);
        Assert.Equal(lineY, Play.Get<BHBallCreator>("BallCreator").lineY);
        Assert.Equal(topBorder, BHMainGameScript.Instance.topBorder);
    }

    [Fact]
    public void CreditsAndTheMapPanelFollowTheirBands()
    {
        Play.Load("Map_Scene", 800, 1280);
        Play.Menu.ShowCreditsWindow();
        // One frame lets the credits alignment run before its positions are read.
        Host.Frame();
        var credits = Play.Menu.MenuCredits.GetComponent<BHCreditsAlign>();
        Assert.Equal(new Vector3(0, -444), credits.transform.localPosition);
        Assert.Equal(new Vector3(-195, -75), credits.children[2].localPosition);

        var panel = Play.Find("TopPanel").transform;
        // Raising the camera to y 172 should push the panel up to 5 and mark it hidden, and
        // lowering it to 100 should bring it back to 0.
        Play.Find("MainCamera").transform.position = new Vector3(0, 172);
        Host.Run(1f);
        Assert.Equal(5f, panel.localPosition.y, 3);
        Assert.True(Play.Menu.isPanelHidden);
        Play.Find("MainCamera").transform.position = new Vector3(0, 100);
        Host.Run(1f);
        Assert.Equal(0f, panel.localPosition.y, 3);
        Assert.False(Play.Menu.isPanelHidden);
    }

    [Fact]
    public void HiddenElementsComeBackAtTheirOwnScale()
    {
        Play.Load("Game_Scene");
        var manager = Play.Get<BHUIElementsManager>("UIElements");
        var moves = Play.Find("MovesPanel");
        // Disabling removes Lamps at once, and by 0.5 s MovesPanel has shrunk to zero.
        manager.DisableElements(0.2f);
        Assert.Null(Play.Find("Lamps"));
        Host.Run(0.5f);
        Assert.Equal(Vector3.zero, moves.transform.localScale);
        // Lamps is still absent at 0.4 s but present by 0.6 s, which brackets its delayed return.
        manager.EnableElements(0.2f);
        Host.Run(0.4f);
        Assert.Null(Play.Find("Lamps"));
        Host.Run(0.2f);
        Assert.NotNull(Play.Find("Lamps"));
        Host.Run(0.5f);
        // MovesPanel returns to 0.8 while ScorePanel returns to 1, because each element restores
        // its own scale rather than a shared value.
        Assert.Equal(0.8f, moves.transform.localScale.x, 3);
        Assert.Equal(1f, Play.Find("ScorePanel").transform.localScale.x, 3);
        Play.NoErrors();
    }

    [Fact]
    public void TheTutorialTurnsOnePageAndWraps()
    {
        Play.Load("Menu_Scene");
        Play.Menu.ShowTutorialWindow();
        var tutorial = Play.Menu.MenuTutorial.GetComponent<BHTutorialScript>();
        var page = Play.Get<Scrollbar>("Page2");
        page.value = 0.3f;
        // Going back from the first page wraps to 1, and both buttons stay disabled during the
        // 0.25 s scroll.
        tutorial.OnTutorialPrevButtonClick();
        Assert.False(tutorial.nextButton.interactable || tutorial.prevButton.interactable);
        Host.Run(0.25f);
        Assert.Equal(1f, tutorial.horizontalScroll.value);
        Assert.True(tutorial.nextButton.interactable && tutorial.prevButton.interactable);
        Assert.Equal(1f, page.value);
        // Next from 1 wraps to 0, and the following Next advances to 0.5.
        tutorial.OnTutorialNextButtonClick();
        Host.Run(0.25f);
        Assert.Equal(0f, tutorial.horizontalScroll.value);
        tutorial.OnTutorialNextButtonClick();
        Host.Run(0.25f);
        Assert.Equal(0.5f, tutorial.horizontalScroll.value);
    }

    [Fact]
    public void TheMenuEffectsRun()
    {
        Play.Load("Menu_Scene");
        // The sound setting is enabled before the ambience object is toggled off and on, so that
        // re-enabling it plays the sound.
        PlayerPrefs.SetInt("Sound", 1);
        var ambience = Play.Find("ambience");
        ambience.SetActive(false);
        ambience.SetActive(true);
        Assert.True(Play.Get<AudioSource>("ambience").enabled);
        Assert.True(Play.Logged("Sound ambience plays"));
        var cloth = Play.Get<Image>("Cloth");
        Host.Run(1.2f);
        // After 1.2 s the cloth fill should be part way through, between 0.2 and 0.4.
        Assert.InRange(cloth.fillAmount, 0.2f, 0.4f);
        Assert.NotEqual(0f, Play.Find("PlayButton").transform.localPosition.y);
        Assert.NotEqual(0f, Play.Find("MoveSample").transform.localPosition.x);
        Assert.NotEqual(0f, Play.Find("RotateSample").transform.localEulerAngles.x);
        // Pressing the credits link label should return true and log that the address was opened.
        Assert.True(Host.PressGui("http://itween.pixelplacement.com"));
        Assert.True(Play.Logged("Opened URL http://itween.pixelplacement.com"));

        Play.Menu.ShowCreditsWindow();
        // The pause state fades the overlay alpha from 0 to 0.6 within 0.3 s.
        Play.Status = GameState.Pause;
        var fade = Play.Get<Image>("Fade");
        Assert.Equal(0f, fade.color.a);
        Host.Run(0.3f);
        Assert.Equal(0.6f, fade.color.a, 3);
        // In the win state Stars appears between 0.9 s and 1.1 s, while WinEffect is still absent.
        Play.Status = GameState.WinMenu;
        Host.Run(0.9f);
        Assert.Null(Play.Find("Stars"));
        Host.Run(0.2f);
        Assert.NotNull(Play.Find("Stars"));
        Assert.Null(Play.Find("WinEffect"));

        // The same debug instance must survive the scene change, with exactly one DebugScript
        // object left.
        var debug = BHDebugScript.Instance;
        Host.LoadScene("Map_Scene");
        Host.Run(20f);
        Assert.Same(debug, BHDebugScript.Instance);
        Assert.Single(Host.Objects, o => o.name == "DebugScript");
        Assert.InRange(Play.Count("Animator Cub trigger idle"), 1, 2);
    }

    [Fact]
    public void TheGameEffectsRun()
    {
        Play.Load("Game_Scene");
        var treasure = Play.Get<BHTreasureScript>("boxTreasure");
        // Two calls raise the animator's loopCounter to 2, and resetting sets it back to 0.
        treasure.UpdateLoopCounter();
        treasure.UpdateLoopCounter();
        Assert.Equal(2, Play.Get<Animator>("boxTreasure").GetInteger("loopCounter"));
        treasure.ResetLoopCounter();
        Assert.Equal(0, Play.Get<Animator>("boxTreasure").GetInteger("loopCounter"));
        treasure.PlayShakeSound();
        Assert.True(Play.Logged("Sound SoundManager plays in 0.3 s boxShake"));
        Assert.Equal(SortingLayer.NameToID("New Layer 1"), Play.Get<Renderer>("Particles").sortingLayerID);
        Assert.Equal(1, Play.Get<Renderer>("Particles").sortingOrder);
        var bubble = Play.Find("FallingBubble");
        Host.Frame();
        // Moving the bubble to y -31 should destroy it within a frame, and Unity's overloaded
        // equality makes a destroyed object compare equal to null.
        bubble.transform.position = new Vector3(0, -31);
        Host.Frame();
        Assert.True(bubble == null);
    }
}
