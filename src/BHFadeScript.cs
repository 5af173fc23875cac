/*
 * Fades an Image in from transparent to the alpha it had when enabled, at 3 alpha units per
 * second; images without a sprite are left untouched.
 */
using UnityEngine;
using UnityEngine.UI;
public class BHFadeScript : MonoBehaviour {
	float coloralpha;
	Image bg;
	Color bgColor;
	bool shouldFade;
	float initialAlpha;
	// Use this for initialization
	void OnEnable () {
		coloralpha = 0;
		bg = this.GetComponent<Image>();
		bgColor = bg.color;
		initialAlpha = bgColor.a;
		shouldFade = (bg.sprite != null) ? true : false;
		
		if (shouldFade) {
			bgColor.a = coloralpha;
			bg.color = bgColor;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (shouldFade) {
			// Example: a starting alpha of 0.9 is reached after 0.3 s, and the clamp then holds it
			// there.
			coloralpha = Mathf.Clamp(coloralpha + Time.deltaTime * 3.0f,0,initialAlpha);
			bgColor.a = coloralpha;
			bg.color = bgColor;
		}
	}
}
