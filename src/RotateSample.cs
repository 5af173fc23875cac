/*
 * Sample: rotates a quarter turn on x and back forever, since iTween RotateBy counts in
 * revolutions.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour
{
	private void Start () {
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));
	}
}
