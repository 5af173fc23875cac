/*
 * Sample: moves the object 2 units on x and back forever after a 0.1 s delay.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour
{
	private void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("x", 2, "easeType", "easeInOutExpo", "loopType", "pingPong", "delay", .1));
	}
}
