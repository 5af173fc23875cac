/*
 * Keeps one BHDebugScript across scene loads: the first instance claims Instance, and any later
 * one destroys its GameObject.
 */
using UnityEngine;

public class BHDebugScript : MonoBehaviour
{
	public static BHDebugScript Instance;
	void Awake ()
	{
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy(gameObject);
		}
        DontDestroyOnLoad(gameObject);
    }
}
