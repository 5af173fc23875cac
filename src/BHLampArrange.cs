using UnityEngine;
using System.Collections;

public class BHLampArrange : MonoBehaviour
{
    /// <summary>
    /// After a frame, each lamp's light is on exactly when its fill is full.
    /// </summary>
    public IEnumerator CheckLampsStatus()
    {
        yield return null;
        for (int i = 0; i < transform.childCount; i++)
        {
            BHLampScript lamp = transform.GetChild(i).GetComponent<BHLampScript>();
            lamp.lampLight.SetActive(lamp.fillRect.fillAmount >= 1f);
        }
    }
}
