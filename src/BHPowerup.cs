/*
 * A power-up pick whose DisableCheck hides its check object.
 */
using UnityEngine;

public class BHPowerup : MonoBehaviour
{
    public Powerups thisBallPowerup;
    public GameObject check;

    public void DisableCheck()
    {
        check.SetActive(false);
    }
}
