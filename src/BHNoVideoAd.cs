/*
 * Writes a given message into its assigned Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class BHNoVideoAd : MonoBehaviour
{
    public Text scenarioText;

    public void SetText(string scenario)
    {
        scenarioText.text = scenario;
    }
}
