using UnityEngine;

/// <summary>
/// The state of the game scene that the menus, the character and the screen fitting read.
/// </summary>
public class BHMainGameScript : MonoBehaviour
{
    public static BHMainGameScript Instance;

    public BHBall lauchingBall;
    public GameObject boxCatapult;
    public bool isWaitingForCatapultBall = false;
    public int currentLevel = 1;
    public int ComboCount;
    public bool hasComboSoundPlayed;
    public float topBorder;
    public float lowerLineAngle;

    void Awake()
    {
        Instance = this;
    }
}
