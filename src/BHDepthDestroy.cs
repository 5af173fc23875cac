/*
 * Destroys its GameObject on the first frame its world y drops below -30.
 */
using UnityEngine;

public class BHDepthDestroy : MonoBehaviour
{
	void Update(){
		if (this.transform.position.y < -30) {
			Destroy(this.gameObject);
		}
	}
}
