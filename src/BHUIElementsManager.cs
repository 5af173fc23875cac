/*
 * Hides and restores a fixed set of UI objects. Elements named LaunchBallHolder, Character or
 * Lamps, or whose name starts with box, are deactivated at once and reactivated half a second
 * later. Every other element scales to 1.2 times its size and then to zero on disable, and on
 * enable grows from zero to 1.2 times its stored scale and back. The two-stage tweens chain
 * through iTween's oncomplete messages sent to this object. EnableElements relies on an earlier
 * DisableElements over the same elements and names to have stored their scales.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 649, CS0219, CS0168, CS0414

public class BHUIElementsManager : MonoBehaviour {

	public GameObject[] elements;

	/// <summary>
	/// Scales recorded by DisableElements, one per tweened element in array order; OnEnable starts
	/// it empty.
	/// </summary>
	List<Vector3> origScale;

	private void OnEnable()
	{
		origScale = new List<Vector3>();
	}

	public void DisableElements(float tweentime)
	{
		for (int i = 0; i < elements.Length; i++) {

			if (elements [i].name == "LaunchBallHolder" ||
			    elements [i].name == "Character" ||
			    elements [i].name == "Lamps" ||
			    elements [i].name.StartsWith ("box")) {
				elements [i].SetActive (false);
			} else {
			
				origScale.Add (elements [i].transform.localScale);
				// With tweentime 0.3, a scale of (1,1,1) reaches 1.2 at 0.3 seconds and zero at
				// 0.6.
				ElementsPopDownTween (elements [i], tweentime, 0f);
			}
		

		} 
	}

	public void EnableElements(float tweentime)
	{
		// origScale holds only the tweened elements, in their order, so it has its own index.
		int scaleIndex = 0;
		for (int i = 0; i < elements.Length; i++) {

			if (elements [i].name == "LaunchBallHolder" ||
			    elements [i].name == "Character" ||
			    elements [i].name == "Lamps" ||
			    elements [i].name.StartsWith ("box")) {
				StartCoroutine (ShowAfterTime (elements [i]));
			} else {
				// Each pop-up waits 0.2 seconds, grows from zero to 1.2 times its stored scale,
				// then settles on it.
				ElementsPopUpTween (elements [i], origScale [scaleIndex++], tweentime, 0.2f);
			}

		} 
	}

	private void ElementsPopDownTween(GameObject target, float tweentime, float delay)
	{
		Vector3 origScale = target.transform.localScale;

		iTween.ScaleTo(target, iTween.Hash("scale", origScale * 1.2f, "time", tweentime, "delay", delay,
			"easetype", iTween.EaseType.linear, "oncompletetarget", gameObject, "oncomplete", "ElementsPopDownTween2",
			"oncompleteparams", new object[]{ target, origScale, tweentime} ));

	}

	private void ElementsPopDownTween2(object[] parameters)
	{
		GameObject target = (parameters [0] as GameObject);
		Vector3 origScale = (Vector3)parameters [1];
		float tweentime = (float)parameters [2];

		iTween.ScaleTo(target, iTween.Hash("scale", Vector3.zero, "time", tweentime, "easetype", iTween.EaseType.linear));
	}

	private void ElementsPopUpTween(GameObject target, Vector3 origScale, float tweentime, float delay)
	{
		target.transform.localScale = Vector3.zero;

		iTween.ScaleTo(target, iTween.Hash("scale", origScale * 1.2f, "time", tweentime, "delay", delay, "oncompletetarget", gameObject, "oncomplete", "ElementsPopUpTween2",
			"oncompleteparams", new object[]{ target, origScale, tweentime}, "easetype", iTween.EaseType.linear));
	}

	private void ElementsPopUpTween2(object[] parameters)
	{
		GameObject target = (parameters [0] as GameObject);
		Vector3 origScale = (Vector3)parameters [1];
		float tweentime = (float)parameters [2];

		iTween.ScaleTo(target, iTween.Hash("scale",origScale, "time",tweentime, "easetype", iTween.EaseType.linear));
	}

	IEnumerator ShowAfterTime(GameObject element)
	{
		yield return new WaitForSeconds (0.5f);

		element.SetActive (true);
	}


}
