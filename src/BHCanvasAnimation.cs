/*
 * Slides the first child panel up by 5 units when the main camera climbs past a height limit, and
 * back down when it returns. The hidden flag is shared with BHManageMenu. The limit is chosen once
 * in Start from the screen's aspect ratio.
 */
using UnityEngine;

public class BHCanvasAnimation : MonoBehaviour {
	private bool isPanelHidden;
	private GameObject topPanelGui;

	int panelSlideCameraLimit = 96;
	// Use this for initialization
	void Start () {
		topPanelGui = this.transform.GetChild (0).gameObject;

		float aspectRatio = (float)Screen.height / (float)Screen.width;
		// Example: 1920x1080 in portrait gives 1.78, so the limit is 169; a ratio of exactly 1.7
		// falls to the last branch.
		if (aspectRatio > 1.7f) {
			panelSlideCameraLimit = 169;
		} else if (aspectRatio < 1.7f && aspectRatio > 1.59f) {
			panelSlideCameraLimit = 171;
		} else {
			panelSlideCameraLimit = 173;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Camera.main.transform.position.y > panelSlideCameraLimit) {
			// The flag makes the tween fire only when the camera crosses the limit, not on every
			// frame it stays above it.
			if (!isPanelHidden) {
				isPanelHidden = true;
				BHManageMenu.Instance.isPanelHidden = isPanelHidden;
                iTween.MoveAdd(topPanelGui, iTween.Hash("y", 5, "time", .5f, "easetype", iTween.EaseType.easeInOutSine));
			}
		} else {
			if (isPanelHidden) {
				isPanelHidden = false;
				BHManageMenu.Instance.isPanelHidden = isPanelHidden;
                iTween.MoveAdd(topPanelGui, iTween.Hash("y", -5, "time", .5f, "easetype", iTween.EaseType.easeInOutSine));
			}
	
		}
	}
}
