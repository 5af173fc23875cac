using UnityEngine;
using UnityEngine.UI;

public class BHClothUnfoldScript : MonoBehaviour {
	private float fillAmount;
	private Image clothImage;
	private bool startNow;
	// Use this for initialization
	void Start () {
		clothImage = this.GetComponent<Image>();
		Invoke("UnfurlCloth", 1.0f);
	}

	void UnfurlCloth(){
		startNow = true;
	}
	// Update is called once per frame
	void Update () {
		if (startNow) {
			// Fill grows 1.5 per second, so a full image takes about two thirds of a second.
			fillAmount += Time.deltaTime * 1.5f;
			clothImage.fillAmount = fillAmount;
		}
	}
}
