/*
 * Starts an endless up-and-down bob on objects that carry a Button, using an iTween ping-pong
 * move.
 */
using UnityEngine;
using UnityEngine.UI;

public class BHButtonAnimation : MonoBehaviour
{
	public float floatDepth = 0.08f;
	
	void Start () {
		
		ButtonIdleTween();
	}

	void ButtonIdleTween(){
		if(this.GetComponent<Button>() != null ){
			// Each button picks a random 0.5–1.0 s duration, so neighbouring buttons drift out of
			// step.
			iTween.MoveBy(gameObject, iTween.Hash("y", floatDepth, "time", Random.Range(0.5f, 1.0f),"easetype", iTween.EaseType.easeInOutSine,"looptype",iTween.LoopType.pingPong));
		}
	}
	
}
