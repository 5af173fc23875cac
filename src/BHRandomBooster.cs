/*
 * Picks one random entry from the available boosters and powerups, shows its matching child
 * object, and lets the player unlock it by watching a rewarded video. GenerateRandomBooster runs
 * on each enable and fills randomChild, randomBoost, randomPowerup and the chosen key, which the
 * other methods read later. OnBoosterVideoClick sets the shared BHManageMenu reward flags and
 * marks the key in BHBoostVariables.powerUpsList before starting the video. BoosterEnable applies
 * the reward by spending the boost or granting and lighting the powerup, and SetPowerupEnabled
 * reacts to lamp events for the same powerup.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BHRandomBooster : MonoBehaviour {

    /// <summary>
    /// Icons shown while the booster still needs a video; they are hidden once it is granted and
    /// shown again when a new booster is generated.
    /// </summary>
    public GameObject[] videoIcons;

    private GameObject randomChild;
    private BHPowerBoost randomBoost;
    private BHPowerup randomPowerup;

    /// <summary>
    /// Index into keys of the chosen entry; together they name the powerUpsList entry that is
    /// marked when the video is requested.
    /// </summary>
    int randomPowerupIndex;
    List<String> keys;

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps the static event from calling a
        // disabled booster.
        BHLampScript.OnBoosterEnable += SetPowerupEnabled;
        GenerateRandomBooster();
    }

    void OnDisable()
    {
        BHLampScript.OnBoosterEnable -= SetPowerupEnabled;

        if(randomChild!=null)
        {
            randomChild.SetActive(false);
        }
    }


    public void GenerateRandomBooster()
    {

        // On regeneration the previous pick is hidden and its video icons restored before a new
        // one is chosen.
        if(randomChild != null)
        {
            for (int i = 0; i < videoIcons.Length; i++)
            {
                videoIcons[i].SetActive(true);

            }

            randomChild.SetActive(false);
        }
           

        // Maps each key to the index of its child under the first child of this transform, so
        // every key returned by CheckAvailablePowerups must be one of these six.
        Dictionary<String, int> ids = new Dictionary<String, int>();

        ids.Add("extra", 0);
        ids.Add("color", 1);
        ids.Add("leaf", 2);
        ids.Add("water", 3);
        ids.Add("fire", 4);
        ids.Add("triple", 5);

        Dictionary<string, int> availablePowerups = BHBoostVariables.CheckAvailablePowerups();
        keys = new List<string>();

        foreach (KeyValuePair <string, int> kvp in availablePowerups)
        { 
            keys.Add(kvp.Key);
        }

        // The int overload of Random.Range excludes its upper bound; with keys [leaf, fire] the
        // index is 0 or 1, and index 1 picks fire, which is child 4.
        randomPowerupIndex= UnityEngine.Random.Range(0, keys.Count);

        randomChild = transform.GetChild(0).GetChild(ids[keys[randomPowerupIndex]]).gameObject;

        randomChild.SetActive(true);

        // Whichever component the child lacks stays null, and the null checks in
        // OnBoosterVideoClick and BoosterEnable choose their branch from this.
        randomBoost = randomChild.GetComponent<BHPowerBoost>();
        randomPowerup = randomChild.GetComponent<BHPowerup>();
    }


    public void OnBoosterVideoClick()
    {
        bool showVideo = false;

        if (randomBoost != null)
        {
            // A boost offers the video only while its flag in BHBoostVariables is still off.
            showVideo = (randomBoost.boostType == BHBoostType.ExtraBallBoost && !BHBoostVariables.ExtraSwitchBallsBoost) || (randomBoost.boostType == BHBoostType.ColorBallBoost && !BHBoostVariables.ColorBallBoost);

            // In a running game the color boost is further limited to a launching ball without a
            // powerup, replacing the result above.
            if(randomBoost.boostType == BHBoostType.ColorBallBoost  && BHBoostVariables.ColorBallBoost==false && BHMainGameScript.Instance!=null)
            {
                showVideo = BHMainGameScript.Instance.lauchingBall.PowerUp == Powerups.NONE ? true: false;
            }
        } else if (randomPowerup != null)
        {
            // A powerup offers the video only while its powerUpsList count is zero; for example a
            // GROW child with leaf at 0 gives true.
            showVideo = (randomPowerup.thisBallPowerup == Powerups.GROW && BHBoostVariables.powerUpsList["leaf"] == 0) ||
                                (randomPowerup.thisBallPowerup == Powerups.WATER && BHBoostVariables.powerUpsList["water"] == 0) ||
                                (randomPowerup.thisBallPowerup == Powerups.FIRE && BHBoostVariables.powerUpsList["fire"] == 0) ||
                                (randomPowerup.thisBallPowerup == Powerups.TRIPLE && BHBoostVariables.powerUpsList["triple"] == 0) ? true: false;
        }
        print("Show video: " + showVideo);
        print("Called ad:" + BHManageMenu.Instance.hasCalledAd);

        // In the game scene an existing LightContainer object blocks the request entirely, and
        // outside the Playing state nothing happens.
        if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Game_Scene"))
        {
            GameObject lightContainer = GameObject.Find("LightContainer");

            if (lightContainer != null)
            {
                return;
            }
            else
            {
                if (BHEventGame.Instance.GameStatus == GameState.Playing)
                {
                    // The video is allowed only while the catapult's square has a non-null Busy
                    // value.
                    showVideo = BHMainGameScript.Instance.boxCatapult.GetComponent<BHSquareScript>().Busy != null ? showVideo : false;

                    // hasCalledAd blocks a second request until it is cleared elsewhere; the key
                    // is marked before the video starts and only the powerup reward flag is left
                    // set.
                    if (showVideo && !BHManageMenu.Instance.hasCalledAd && !BHMainGameScript.Instance.isWaitingForCatapultBall)
                    {
                        BHManageMenu.Instance.hasCalledAd = true;
                        BHManageMenu.Instance.isWaitingForCoinsReward = false;
                        BHManageMenu.Instance.isWaitingForLifeReward = false;
                        BHManageMenu.Instance.isWaitingForPowerupReward = true;
                        BHBoostVariables.powerUpsList[keys[randomPowerupIndex]] = 1;
                        CommonPluginClass.playRewardVideoAd();
                    }

                }
            }
               
        }
        else
        {
            // Outside the game scene the same request runs without the catapult checks.
            if (showVideo && !BHManageMenu.Instance.hasCalledAd)
            {
                BHManageMenu.Instance.hasCalledAd = true;
                BHManageMenu.Instance.isWaitingForCoinsReward = false;
                BHManageMenu.Instance.isWaitingForLifeReward = false;
                BHManageMenu.Instance.isWaitingForPowerupReward = true;
                BHBoostVariables.powerUpsList[keys[randomPowerupIndex]] = 1;
                CommonPluginClass.playRewardVideoAd();
            }
        }
    }

    public void BoosterEnable()
    {

        BHManageMenu.Instance.isWaitingForPowerupReward = false;
        for (int i = 0; i < videoIcons.Length; i++)
        {
            videoIcons[i].SetActive(false);

        }

        // A boost is spent through its own component; a powerup becomes the free powerup and shows
        // its check mark.
        if (randomBoost != null)
        {
            randomBoost.SpendBoost(randomBoost.boostType);
        }

        if (randomPowerup != null)
        {
            BHBoostVariables.freePowerup = randomPowerup.thisBallPowerup;
            randomPowerup.check.SetActive(true);

            // Lamps are filled only when a game is running; children 0 to 3 of the Lamps object
            // match GROW, WATER, FIRE and TRIPLE.
            if (BHBoostVariables.freePowerup != Powerups.NONE && BHMainGameScript.Instance!=null)
            {
                GameObject lamps = GameObject.Find("Lamps");
                BHLampScript lampToFill = null;

                switch (BHBoostVariables.freePowerup)
                {
                    case Powerups.GROW:
                        lampToFill = lamps.transform.GetChild(0).GetComponent<BHLampScript>();
                        break;

                    case Powerups.WATER:
                        lampToFill = lamps.transform.GetChild(1).GetComponent<BHLampScript>();
                        break;

                    case Powerups.FIRE:
                        lampToFill = lamps.transform.GetChild(2).GetComponent<BHLampScript>();
                        break;

                    case Powerups.TRIPLE:
                        lampToFill = lamps.transform.GetChild(3).GetComponent<BHLampScript>();
                        break;
                }

                // The chosen lamp is shown full and lit, after which the lamp arrangement rechecks
                // its state.
                lampToFill.fillRect.enabled = true;
                lampToFill.lampUnfilled.enabled = true;
                lampToFill.fillRect.fillAmount = 1f;
                lampToFill.anim.SetTrigger("play");
                lampToFill.lampLight.SetActive(true);
                StartCoroutine(lamps.GetComponent<BHLampArrange>().CheckLampsStatus());
                // DisableCheck is subscribed so the check mark is cleared when a ball is thrown.
                BHBall.OnThrew += randomPowerup.DisableCheck;
            }

        }
    }

    /// <summary>
    /// When the reported powerup matches the displayed one, the video icons are hidden and the
    /// check shown, the same visible state BoosterEnable sets.
    /// </summary>
    private void SetPowerupEnabled(Powerups powerup)
    {
        Debug.Log("called powerup event: " + powerup);
        if (randomPowerup != null)
        {
            if (powerup == randomPowerup.thisBallPowerup)
            {
                for (int i = 0; i < videoIcons.Length; i++)
                {
                    videoIcons[i].SetActive(false);
                }
                randomPowerup.check.SetActive(true);
            }
        }
    }
}
