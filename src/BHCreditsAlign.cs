/*
 * Repositions the credits panel and its four children in Start, picking one of three hard-coded
 * layouts by screen height over width.
 */
using UnityEngine;

public class BHCreditsAlign : MonoBehaviour {

	/// <summary>
	/// Must hold at least four transforms, because indices 0 to 3 are read and written.
	/// </summary>
	public Transform[] children;
	// Use this for initialization
	void Start () {
		Vector3 panelpos = transform.localPosition;
		Vector3[] childrenPos = new Vector3[4];
		float aspectRatio = (float)Screen.height/(float)Screen.width;
		// Example: 2048x1536 gives 1.33 and takes the last branch, as does a ratio of exactly 1.7.
		if (aspectRatio>1.7f) {
			print ("1.7");
			panelpos.y = -364;
			// Each entry starts from the child's current position, so z and any axis not set keep
			// their values.
			childrenPos[0] = children[0].localPosition;
			childrenPos[0].y = -13;
			childrenPos[1] = children[1].localPosition;
			childrenPos[1].y = -91;
			childrenPos[2] = children[2].localPosition;
			childrenPos[2].y = -155;
			// Children 2 and 3 share a y and sit side by side at different x.
			childrenPos[2].x = -196;
			childrenPos[3] = children[3].localPosition;
			childrenPos[3].y = -155;
			childrenPos[3].x = 58;
		} else if(aspectRatio<1.7f && aspectRatio > 1.59f) {
			print ("1.6");
			panelpos.y = -444;
			childrenPos[0] = children[0].localPosition;
			childrenPos[0].y = 69;
			childrenPos[1] = children[1].localPosition;
			childrenPos[1].y = -6;
			childrenPos[2] = children[2].localPosition;
			childrenPos[2].y = -75;
			childrenPos[2].x = -195;
			childrenPos[3] = children[3].localPosition;
			childrenPos[3].y = -75;
			childrenPos[3].x = 61;
		} else {
			print ("1.3");
			panelpos.y = -440;
			childrenPos[0] = children[0].localPosition;
			childrenPos[0].y = 69;
			childrenPos[1] = children[1].localPosition;
			childrenPos[1].y = -1;
			childrenPos[2] = children[2].localPosition;
			childrenPos[2].y = -68;
			childrenPos[2].x = -199;
			childrenPos[3] = children[3].localPosition;
			childrenPos[3].y = -68;
			childrenPos[3].x = 61;
		}
		// Positions are applied only after a branch has filled every entry.
		children[0].localPosition = childrenPos[0];
		children[1].localPosition = childrenPos[1];
		children[2].localPosition = childrenPos[2];
		children[3].localPosition = childrenPos[3];
		transform.localPosition = panelpos;
	}
}
