using UnityEngine;

/// <summary>
/// Holds the game's sound effects, played by the AudioSource on this object, and the music source.
/// </summary>
public class BHSoundManager : MonoBehaviour
{
    public static BHSoundManager Instance;

    public AudioClip insuffCoins;
    public AudioClip coins;
    public AudioClip boxShake;
    public AudioClip[] bubbleLaunch;

    public AudioSource music;

    void Awake()
    {
        Instance = this;
    }

    public void PauseMusic(bool pause)
    {
        if (pause)
        {
            music.Pause();
        }
        else
        {
            music.UnPause();
        }
    }
}
