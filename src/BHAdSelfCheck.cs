/*
 * Hides its own GameObject once remove-ads has been purchased, checking on every enable and again
 * whenever BHEventGame raises OnAdsRemoved.
 */
using UnityEngine;

public class BHAdSelfCheck : MonoBehaviour {
	void OnEnable() {
		BHEventGame.OnAdsRemoved += DisableSelfAdCheck;
		DisableSelfAdCheck();
	}

	void OnDisable() {
		BHEventGame.OnAdsRemoved -= DisableSelfAdCheck;
	}

	void DisableSelfAdCheck(){
		if(CommonPluginClass.isRemoveAdsPurchased()){
			this.gameObject.SetActive(false);
		}
    }
}
