/*
 * Whenever the pause popup closes, the game moves to WaitAfterClose.
 */
using UnityEngine;

public class BHMenuPause : MonoBehaviour
{
    void OnEnable()
    {
    
    }



    void OnDisable()
    {
        BHEventGame.Instance.GameStatus = GameState.WaitAfterClose;
    }
}
