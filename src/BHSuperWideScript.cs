/*
 * Fits the game scene to the screen's shape once at start. Start rounds height divided by width,
 * picks one of four layout bands, and writes ball-line settings into the BHBallCreator and border
 * and angle values into the shared BHMainGameScript instance. For the three taller bands it then
 * enlarges the orthographic camera and lowers the character, team, launch points and switch
 * button. It also shifts the magic ball, lamps and treasure box along x and sets the mesh parent's
 * height.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 649, CS0219, CS0168, CS0414, CS0067

public class BHSuperWideScript : MonoBehaviour {

	public Camera mainCamera;

	public Transform hazelCharacter;
	public Transform[] octopusAndTeam;
	public Transform[] launchBallsPoints;
	public Transform switchBallButton;
	public Transform magicBall;
	public Transform treasureBox;
	public Transform[] lamps;
	public Transform[] lampPosts;

	public Transform meshParent;

	public BHBallCreator ballCreator;

	void Start () {

		float cameraSize = 0;

		//character
		Vector3 charPos = hazelCharacter.transform.position;
		float charYAdd = 0;

		//magicball & treasurebox
		float buttonsXAdd = 0;

		//mesh parent
		float meshYAdd = 0;

		//check platform aspect ratio
		float aspectRatio = (float)Screen.height / (float)Screen.width;
		// Rounding to two decimals lets the comparisons below match, e.g. 2436x1125 gives 2.1653,
		// which rounds to 2.17. A ratio between two layouts takes the taller one's, and one past
		// 2.17, such as 2400x1080, takes the 2.17 layout.
		aspectRatio = (float)System.Math.Round(aspectRatio, 2);

		// Ratios below 2 return here after setting only the ball creator and main game values, so
		// the camera and every transform keep their scene positions.
		if(aspectRatio < 2f)   //4:3 16:9
		{
			cameraSize = 6.8f;
			charYAdd = -0f;

			buttonsXAdd = 0f;

			meshYAdd = 0f;

			ballCreator.lineY = -1.1f;
			ballCreator.targetYAddAmount = 2.5f;
			ballCreator.targetPosMinAmount = -0.9f;

			BHMainGameScript.Instance.topBorder = 5.9f;
			BHMainGameScript.Instance.lowerLineAngle = -2.28f;
			return;
		}
		else if(aspectRatio == 2f)  //16:8
		{
			// Exact equality holds after rounding, for example 2160x1080 gives exactly 2.0.
			cameraSize = 7.66f;
			charYAdd = 0.8f;

			buttonsXAdd = 70f;

			meshYAdd = 0.4f;

			ballCreator.lineY = -0.15f;
			ballCreator.targetYAddAmount = 1.5f;
			ballCreator.targetPosMinAmount = -0.15f;

			BHMainGameScript.Instance.topBorder = 6.6f;
			BHMainGameScript.Instance.lowerLineAngle = -3f;
		}
		else if(aspectRatio <= 2.06f)  //16:8.1
		{
			// Covers ratios just above 2, for example 2220x1080 gives 2.0556, which rounds to
			// 2.06.
			cameraSize = 7.88f;
			charYAdd = 0.8f;

			buttonsXAdd = 88f;

			meshYAdd = 0.4f;

			ballCreator.lineY = 0.05f;
			ballCreator.targetYAddAmount = 1.3f;
			ballCreator.targetPosMinAmount = 0.05f;

			BHMainGameScript.Instance.topBorder = 6.8f;
			BHMainGameScript.Instance.lowerLineAngle = -3f;
		}
		else  //17:8 iPhone X
		{

			cameraSize = 8.28f;
			charYAdd = 0.8f;

			buttonsXAdd = 94.5f;

			meshYAdd = 0.4f;

			ballCreator.lineY = 0.4f;
			ballCreator.targetYAddAmount = 0.4f;
			ballCreator.targetPosMinAmount = 0.4f;

			BHMainGameScript.Instance.topBorder = 7.2f;
			BHMainGameScript.Instance.lowerLineAngle = -3f;
		}

		mainCamera.orthographicSize = cameraSize;
		// charYAdd is subtracted, so a value of 0.8 moves each of these objects down by 0.8 world
		// units.
		charPos.y -= charYAdd;
		hazelCharacter.transform.position = charPos;

		for (int i = 0; i < octopusAndTeam.Length; i++) {
			Vector3 pos = octopusAndTeam [i].transform.position;
			pos.y -= charYAdd;

			octopusAndTeam [i].transform.position = pos;
		}
			
		for (int i = 0; i < launchBallsPoints.Length; i++) {
			Vector3 pos = launchBallsPoints [i].transform.position;
			pos.y -= charYAdd;

			launchBallsPoints [i].transform.position = pos;
		}

		// Runs after the launch points have moved, so the first line waypoint starts at the
		// shifted first launch point; launchBallsPoints must have at least one element.
		BHLineDrawer.waypoints [0] = launchBallsPoints [0].transform.position;

		Vector3 switchPos = switchBallButton.transform.position;
		switchPos.y -= charYAdd;

		switchBallButton.transform.position = switchPos;

		Vector2 magicPos = magicBall.GetComponent<RectTransform> ().anchoredPosition;
		// The magic ball, lamps and lamp posts move right by buttonsXAdd while the treasure box
		// moves left by the same amount.
		magicPos.x += buttonsXAdd;
		magicBall.GetComponent<RectTransform> ().anchoredPosition = magicPos;

		Vector2 boxPos = treasureBox.GetComponent<RectTransform> ().anchoredPosition;
		boxPos.x -= buttonsXAdd;
		treasureBox.GetComponent<RectTransform> ().anchoredPosition = boxPos;

		for (int i = 0; i < lamps.Length; i++) {
			Vector3 pos = lamps [i].GetComponent<RectTransform> ().anchoredPosition;
			pos.x += buttonsXAdd;
			lamps [i].GetComponent<RectTransform> ().anchoredPosition = pos;
		}

		for (int i = 0; i < lampPosts.Length; i++) {
			Vector3 pos = lampPosts [i].GetComponent<RectTransform> ().anchoredPosition;
			pos.x += buttonsXAdd;
			lampPosts [i].GetComponent<RectTransform> ().anchoredPosition = pos;
		}
			


		//meshparent
		Vector3 meshparentPos = meshParent.transform.position;
		// The mesh parent's y is replaced, not offset, so in these bands it ends at 0.4 whatever
		// its scene height was.
		meshparentPos.y = meshYAdd;
		meshParent.transform.position = meshparentPos; 


	}
}
