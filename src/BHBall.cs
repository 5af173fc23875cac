using UnityEngine;

public class BHBall : MonoBehaviour
{
    public Powerups PowerUp = Powerups.NONE;

    public delegate void ThrowDelegate();
    public static ThrowDelegate OnThrew;

    /// <summary>
    /// The launch, called when the player shoots this ball.
    /// </summary>
    public void Throw()
    {
        if (OnThrew != null) OnThrew();
    }
}
