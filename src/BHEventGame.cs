/*
 * Relays game events through static delegates: setting GameStatus stores the state and notifies
 * OnStatus, and RemoveAdItems raises OnAdsRemoved.
 */
using UnityEngine;

public class BHEventGame : MonoBehaviour
{
    public static BHEventGame Instance;

    public delegate void StatusDelegate(GameState status);
    public static StatusDelegate OnStatus;

    public delegate void AdsDelegate();
    public static AdsDelegate OnAdsRemoved;

    public bool isPauseCaught = false;
    public bool isBackButtonCaught = false;

    private GameState gameStatus;

    /// <summary>
    /// Every set raises OnStatus, even when the value does not change.
    /// </summary>
    public GameState GameStatus
    {
        get { return gameStatus; }
        set
        {
            gameStatus = value;
            if (OnStatus != null) OnStatus(value);
        }
    }

    void Awake()
    {
        // Each new instance overwrites Instance, so it names the most recently awakened one.
        Instance = this;
    }

    public void RemoveAdItems()
    {
        if (OnAdsRemoved != null) OnAdsRemoved();
    }
}
