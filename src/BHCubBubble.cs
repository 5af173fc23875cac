/*
 * Fires the Animator's "idle" trigger at random intervals for as long as the coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class BHCubBubble : MonoBehaviour {
	public Animator anim;
	// Use this for initialization
	void Start () {
		StartCoroutine(WaitingAnim());
	}

	IEnumerator WaitingAnim(){
		while (true) {
			// The integer overload of Random.Range excludes 20, so waits are 10 to 19 whole
			// seconds.
			yield return new WaitForSeconds(Random.Range(10,20));
			anim.SetTrigger("idle");
		}
	}
}
