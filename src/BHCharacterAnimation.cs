/*
 * Drives this object's Animator from game events, subscribing to ball throws and game status
 * changes only while enabled. A status change fires the Win or Lose trigger and sets the Idle flag
 * again once play resumes. A throw resets combo and boost state, plays a launch sound unless the
 * catapult's power-up is FIRE, disables the line on level 1, regenerates the reward booster, hides
 * LightContainer and fires the Throw trigger. Both handlers rely on Start having cached the
 * Animator.
 */
using UnityEngine;

public class BHCharacterAnimation : MonoBehaviour
{	
    Animator anim;
	
	void Start()
	{
        anim = GetComponent<Animator>();
	}

    /// <summary> Subscribes to the throw and game status events</summary>
    private void OnEnable()
    {
        BHBall.OnThrew += Throw;
        BHEventGame.OnStatus += OnStatusChange;
    }

     /// <summary> Unsubscribes from the throw and game status events</summary>
    private void OnDisable()
    {
        BHBall.OnThrew -= Throw;
        BHEventGame.OnStatus -= OnStatusChange;
    }

   /// <summary> OnstatusChange Event Receive </summary> 
    /// <param name="status"></param>
    void OnStatusChange(GameState status)
    {
        if (status == GameState.WinBanner)
        {
            anim.SetTrigger("Win");
        }
        if (status == GameState.OutOfMoves)
        {
            // Clearing Idle here lets the Playing branch below set it back to true when play
            // resumes.
            anim.SetBool("Idle", false);
            anim.SetTrigger("Lose");
        }
		
		if (status == GameState.Playing && !anim.GetBool("Idle"))
		{
			anim.SetBool("Idle", true);
		}
    }

    void Throw()
    {
        BHMainGameScript.Instance.ComboCount = 0;
        BHMainGameScript.Instance.hasComboSoundPlayed = false;

        if (BHMainGameScript.Instance.boxCatapult.GetComponent<BHSquareScript>().Busy.PowerUp != Powerups.FIRE)
        {
            // The integer Random.Range excludes its upper bound, so any clip index from 0 to
            // Length minus 1 can be picked.
            BHSoundManager.Instance.GetComponent<AudioSource>().PlayOneShot(BHSoundManager.Instance.bubbleLaunch[Random.Range(0, BHSoundManager.Instance.bubbleLaunch.Length)]);
        }
		
        BHBoostVariables.ResetColorBoost();
		BHBoostVariables.ResetMovesBoost();
		BHBoostVariables.ResetPowerup();
		
		if (BHMainGameScript.Instance.currentLevel == 1)
		{
			GameObject line = GameObject.Find("Line");
			if (line != null)
			{
				line.GetComponent<BHLineDrawer>().DisableLineOnThrow();
			}
		}

		// A LimitAmount of 2, for example, sets the extra entry to -1.
		if (BHLevelData.LimitAmount < 3)
        {
            //if the level has 2 move only, don't show free extra move powerup
            BHBoostVariables.powerUpsList["extra"] = -1;
        }

        BHManageMenu.Instance.PowerupReward.GetComponentInChildren<BHRandomBooster>().GenerateRandomBooster();

        GameObject lightContainer = GameObject.Find("LightContainer");
        if (lightContainer != null)
        {
            lightContainer.SetActive(false);
        }

        anim.SetTrigger("Throw");
    }

}
