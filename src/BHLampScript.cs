using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A lamp holding one power-up. Clicking a full lamp puts its power-up on the launching ball.
/// </summary>
public class BHLampScript : MonoBehaviour
{
    public Image fillRect;
    public Image lampUnfilled;
    public Animator anim;
    public GameObject lampLight;
    public Powerups powerup;

    public delegate void BoosterDelegate(Powerups powerup);
    public static BoosterDelegate OnBoosterEnable;

    public void OnLampClick()
    {
        if (fillRect.fillAmount < 1f)
        {
            return;
        }
        BHMainGameScript.Instance.lauchingBall.PowerUp = powerup;
        fillRect.fillAmount = 0f;
        lampLight.SetActive(false);
        if (OnBoosterEnable != null) OnBoosterEnable(powerup);
    }
}
