/*
 * Drives a treasure box Animator. On enable it plays the Box1 state and reads the loopCounter
 * parameter, and the public methods step or zero that counter in the field and the animator
 * together. PlayShakeSound plays the shared box-shake clip after 0.3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 649, CS0219, CS0168, CS0414

public class BHTreasureScript : MonoBehaviour {

	private Animator treasureAnimator;
	private int loopCounter;

	private void OnEnable()
	{
		treasureAnimator = GetComponent<Animator> ();

		treasureAnimator.Play ("Box1");
		loopCounter	= treasureAnimator.GetInteger ("loopCounter");
	}

	public void UpdateLoopCounter()
	{
		loopCounter++;

		treasureAnimator.SetInteger ("loopCounter", loopCounter);
	}

	public void ResetLoopCounter()
	{
		loopCounter = 0;
		treasureAnimator.SetInteger ("loopCounter", loopCounter);
	}

	public void PlayShakeSound()
	{
		BHSoundManager.Instance.GetComponent<AudioSource> ().clip = BHSoundManager.Instance.boxShake;
		BHSoundManager.Instance.GetComponent<AudioSource> ().PlayDelayed (0.3f);
	}
}
