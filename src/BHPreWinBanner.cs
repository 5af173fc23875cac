/*
 * Stop sets WinMenu, and the menu manager answers by showing the win popup.
 */
using UnityEngine;

public class BHPreWinBanner : MonoBehaviour
{
    public void Stop()
    {
        BHEventGame.Instance.GameStatus = GameState.WinMenu;
    }
}
