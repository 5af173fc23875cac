using UnityEngine;
using Xunit;

public class BoosterTests
{
    /// <summary>
    /// The offer's first child holds one object per power-up, named by its key; Shown gives the
    /// active one, or null when none is active.
    /// </summary>
    static Transform Picks { get { return Play.Menu.PowerupReward.transform.GetChild(0); } }

    static GameObject Shown()
    {
        for (int i = 0; i < Picks.childCount; i++)
            if (Picks.GetChild(i).gameObject.activeSelf) return Picks.GetChild(i).gameObject;
        return null;
    }

    static void ClickOffer() { Play.Menu.PowerupReward.GetComponent<BHRandomBooster>().OnBoosterVideoClick(); }

    [Fact]
    public void OnlyFreeEntriesAreOfferedAndAnUnwatchedVideoGivesTheEntryBack()
    {
        Play.Load("Map_Scene");
        Play.Offer("water");
        Play.Status = GameState.PlayMenu;
        Assert.True(Play.Menu.MenuPowerup.activeSelf);
        Assert.Equal("water", Shown().name);
        // The offer's second child is expected active while the offer is open and inactive once it
        // has been taken.
        Assert.True(Play.Menu.PowerupReward.transform.GetChild(1).gameObject.activeSelf);

        // A reroll hides the previous pick first.
        Play.Offer("fire");
        Play.Menu.PowerupReward.GetComponent<BHRandomBooster>().GenerateRandomBooster();
        Assert.Equal("fire", Shown().name);

        // The ad is closed before its end: no reward, and the entry may be offered again.
        Play.Menu.hasCalledAd = true;
        // The entry is set to 1 by hand, as if won; the incomplete result followed by hide, the
        // order in which the ad sends them, must put it back to 0 and clear hasCalledAd.
        BHBoostVariables.powerUpsList["fire"] = 1;
        AdsManager.RewardedVideo_EventHandler("incentivized_result_incomplete", "default");
        AdsManager.RewardedVideo_EventHandler("hide", "default");
        Assert.Equal(0, BHBoostVariables.powerUpsList["fire"]);
        Assert.False(Play.Menu.hasCalledAd);
    }

    [Fact]
    public void AVideoIsAskedOnlyForABoostNotHeld()
    {
        Play.Load("Map_Scene");
        Play.Offer("extra");
        // The first click comes with the boost already held, so no video may be asked for. After
        // the boost is cleared, the click wins it: the entry goes from 0 to 1, the status moves to
        // WaitAfterClose and the offer's second child hides.
        BHBoostVariables.ExtraSwitchBallsBoost = true;
        Play.Status = GameState.PlayMenu;
        ClickOffer();
        Assert.False(Play.Logged("Play Reward Video Ad"));

        BHBoostVariables.ExtraSwitchBallsBoost = false;
        ClickOffer();
        Assert.True(BHBoostVariables.ExtraSwitchBallsBoost);
        Assert.Equal(1, BHBoostVariables.powerUpsList["extra"]);
        Assert.Equal(GameState.WaitAfterClose, Play.Status);
        Assert.False(Play.Menu.PowerupReward.transform.GetChild(1).gameObject.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void InPlayTheOfferNeedsABallInTheCatapultAndNothingInTheWay()
    {
        Play.Load("Game_Scene");
        Play.Offer("color");
        Play.Menu.PowerupReward.GetComponent<BHRandomBooster>().GenerateRandomBooster();
        // Each click before the last breaks a different condition, and none may log a video
        // request: the status is not yet Playing, then the ball carries FIRE, then a catapult ball
        // is awaited, then the catapult square is empty, then a LightContainer object exists.
        var main = BHMainGameScript.Instance;
        ClickOffer();
        main.lauchingBall.PowerUp = Powerups.FIRE;
        Play.Status = GameState.Playing;
        ClickOffer();
        main.lauchingBall.PowerUp = Powerups.NONE;
        main.isWaitingForCatapultBall = true;
        ClickOffer();
        main.isWaitingForCatapultBall = false;
        main.boxCatapult.GetComponent<BHSquareScript>().Busy = null;
        ClickOffer();
        main.boxCatapult.GetComponent<BHSquareScript>().Busy = main.lauchingBall;
        var light = new GameObject("LightContainer");
        ClickOffer();
        Assert.False(Play.Logged("Play Reward Video Ad"));

        // With the light gone every condition holds, and the click wins the colour-ball boost.
        Object.Destroy(light);
        ClickOffer();
        Assert.True(BHBoostVariables.ColorBallBoost);
    }

    [Fact]
    public void AWonPowerupFillsItsLampAndTheThrowHidesItsCheck()
    {
        Play.Load("Game_Scene");
        Play.Offer("water");
        Play.Menu.PowerupReward.GetComponent<BHRandomBooster>().GenerateRandomBooster();
        Play.Status = GameState.Playing;
        ClickOffer();
        // Winning water fills Lamp1 completely, lights it and plays its animation. After two more
        // frames it is still lit while Lamp0 stays dark.
        var lamp = Play.Get<BHLampScript>("Lamp1");
        Assert.Equal(1f, lamp.fillRect.fillAmount);
        Assert.True(lamp.lampLight.activeSelf);
        Assert.True(Play.Logged("Animator Lamp1 trigger play"));
        var check = Shown().GetComponent<BHPowerup>().check;
        Assert.True(check.activeSelf);
        Assert.Equal(GameState.WaitAfterClose, Play.Status);
        Host.Frame();
        Host.Frame();
        Assert.True(lamp.lampLight.activeSelf);
        Assert.False(Play.Get<BHLampScript>("Lamp0").lampLight.activeSelf);

        // The throw must hide the check mark shown on the won entry.
        BHBoostVariables.powerUpsList["leaf"] = 0;
        BHMainGameScript.Instance.lauchingBall.Throw();
        Assert.False(check.activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void AFullLampPutsItsPowerupOnTheBallAndMarksTheOffer()
    {
        Play.Load("Game_Scene");
        Play.Offer("fire");
        Play.Menu.PowerupReward.GetComponent<BHRandomBooster>().GenerateRandomBooster();
        var lamp = Play.Get<BHLampScript>("Lamp2");
        // A lamp that is not full does nothing on click. Once it is filled and lit by hand, the
        // click moves FIRE onto the launching ball, empties and darkens the lamp, and marks the
        // offer as used.
        lamp.OnLampClick();
        Assert.Equal(Powerups.NONE, BHMainGameScript.Instance.lauchingBall.PowerUp);

        lamp.fillRect.fillAmount = 1f;
        lamp.lampLight.SetActive(true);
        lamp.OnLampClick();
        Assert.Equal(Powerups.FIRE, BHMainGameScript.Instance.lauchingBall.PowerUp);
        Assert.Equal(0f, lamp.fillRect.fillAmount);
        Assert.False(lamp.lampLight.activeSelf);
        Assert.True(Shown().GetComponent<BHPowerup>().check.activeSelf);
        Assert.False(Play.Menu.PowerupReward.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void AThrowResetsTheTurnAndTheCharacterFollowsTheStatus()
    {
        Play.Load("Game_Scene");
        // Each value is set so that one throw can be seen clearing it: the combo goes to 0, both
        // boosts turn off, freePowerup becomes NONE, no Line object remains, the extra entry goes
        // from 0 to -1 as the held switch-ball boost is spent, and the light is hidden.
        BHLevelData.LimitAmount = 2;
        var main = BHMainGameScript.Instance;
        main.ComboCount = 4;
        BHBoostVariables.ColorBallBoost = BHBoostVariables.ExtraSwitchBallsBoost = true;
        BHBoostVariables.freePowerup = Powerups.GROW;
        var light = new GameObject("LightContainer");
        main.lauchingBall.Throw();
        Assert.Equal(0, main.ComboCount);
        Assert.True(Play.Logged("Sound SoundManager plays once bubbleLaunch"));
        Assert.False(BHBoostVariables.ColorBallBoost || BHBoostVariables.ExtraSwitchBallsBoost);
        Assert.Equal(Powerups.NONE, BHBoostVariables.freePowerup);
        Assert.Null(Play.Find("Line"));
        Assert.Equal(-1, BHBoostVariables.powerUpsList["extra"]);
        Assert.False(light.activeSelf);
        Assert.True(Play.Logged("Animator Character trigger Throw"));

        // The log is cleared so the next check sees only the second throw: a ball carrying FIRE
        // must launch without the bubbleLaunch sound.
        Host.log.Clear();
        main.lauchingBall.PowerUp = Powerups.FIRE;
        main.lauchingBall.Throw();
        Assert.False(Play.Logged("bubbleLaunch"));

        var anim = Play.Get<Animator>("Character");
        // WinBanner then OutOfMoves should fire the Win and Lose triggers and clear Idle;
        // returning to Playing sets Idle again.
        Play.Status = GameState.WinBanner;
        Play.Status = GameState.OutOfMoves;
        Assert.False(anim.GetBool("Idle"));
        Play.Status = GameState.Playing;
        Assert.True(anim.GetBool("Idle"));
        Assert.True(Play.Logged("trigger Win") && Play.Logged("trigger Lose"));
        Play.NoErrors();
    }
}
