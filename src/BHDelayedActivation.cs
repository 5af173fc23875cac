/*
 * Activates every target waitTime seconds after this component is enabled, and deactivates them
 * all as soon as it is disabled.
 */
using UnityEngine;

public class BHDelayedActivation : MonoBehaviour
{

	public GameObject[] targets;
	public float waitTime;
	void OnEnable ()
	{
		// Scheduled anew on each enable, so re-enabling repeats the delay.
		Invoke ("EnableTargets", waitTime);
	}

	void EnableTargets ()
	{
		for (int i = 0; i < targets.Length; i++) {
			targets [i].SetActive (true);
		}
	}

	void OnDisable ()
	{
		for (int i = 0; i < targets.Length; i++) {
			targets [i].SetActive (false);
		}
	}
}
