/*
 * Does nothing at run time, since its Start method is empty.
 */
using UnityEngine;

#pragma warning disable 649, CS0219, CS0168, CS0414

public class BHTitleEffect : MonoBehaviour {

	void Start () {
		
	}
	

}
