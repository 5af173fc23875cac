/*
 * Shows a no-internet panel, toggles a list of scene objects, and reports whether the device has
 * any network reachability. Start copies the serialized references into static fields, so the
 * static panel methods depend on an instance having started.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class InternetCheck : MonoBehaviour {

	[SerializeField] GameObject _internetUnavailablePanel;
	[SerializeField] List<GameObject> _disableObjects;
	public static GameObject _internetUnavailabelePanelStatic;
	public static List<GameObject> _disableObjectsStatic;

	void Start(){
		_internetUnavailabelePanelStatic =_internetUnavailablePanel;
		_disableObjectsStatic =_disableObjects;
	}

	public static void NoInternetAvailable(){
		_internetUnavailabelePanelStatic.SetActive(true);
		// The count check skips the loop for an empty list; OkButton undoes this by hiding the
		// panel and re-enabling the same objects.
		if(_disableObjectsStatic.Count > 0){
			foreach(GameObject obj in _disableObjectsStatic){
				obj.SetActive(false); 
			}
		}
	}

	public void OkButton(){
		_internetUnavailabelePanelStatic.SetActive(false);
		if(_disableObjectsStatic.Count > 0){
			foreach(GameObject obj in _disableObjectsStatic){
				obj.SetActive(true); 
			}
		}
	}

	public static bool InternetChecked(){
		// Only NotReachable returns false; a carrier or local network counts as connected even if
		// it has no actual internet access.
		if (Application.internetReachability == NetworkReachability.NotReachable)
        {
			return false; 
        }
		return true;
	}
}
