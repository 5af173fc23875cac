/*
 * Routes the Escape key and app focus changes to back and pause behavior that depends on the
 * active scene. Update checks for Escape each frame. A press closes the newest popup in
 * BHManageMenu's currentActivePopup list if there is one; otherwise it pauses the game, returns
 * from the map to the menu, or asks to exit. OnApplicationFocus records the focus state and starts
 * CheckPauseState, which pauses a running game 0.3 seconds after focus returns. Both pause paths
 * set BHEventGame's isPauseCaught and start DropPauseLock, which clears it again half a second
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class BHBackButtonScript : MonoBehaviour
{

  public BHManageAnimation manager;
  /// <summary>
  /// Set by OnApplicationFocus just before CheckPauseState starts; the coroutine reads it before
  /// its first yield.
  /// </summary>
  private bool _isFocused = false;

  void OnApplicationFocus(bool isFocused)
  {
    _isFocused = isFocused;
    StartCoroutine(CheckPauseState());
  }

  IEnumerator CheckPauseState()
  {


    if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Game_Scene"))
    {
      if (BHEventGame.Instance.GameStatus == GameState.Playing || BHEventGame.Instance.GameStatus == GameState.Pause)
      {
        // Focus-driven pausing is skipped while a reward or catapult ball is pending or when
        // running in the Windows editor; every branch that does not pause just waits once and
        // ends.
        if (!BHManageMenu.Instance.isWaitingForPowerupReward && Application.platform != RuntimePlatform.WindowsEditor && !BHManageMenu.Instance.isWaitingForCoinsReward && !BHMainGameScript.Instance.isWaitingForCatapultBall)
        {

          if (_isFocused)
          {
            // The pause takes effect 0.3 seconds after focus returns, not at once.
            yield return new WaitForSeconds(0.3f);
            BHEventGame.Instance.isPauseCaught = true;
            StartCoroutine(DropPauseLock());
            BHEventGame.Instance.GameStatus = GameState.Pause;

            if (BHMainGameScript.Instance.currentLevel == 1)
            {
              var line = GameObject.Find("Line");
              if (line != null)
              {
                line.GetComponent<BHLineDrawer>().lastMousePos = Vector3.zero;
              }
            }

          }
          else
          {
            yield return new WaitForEndOfFrame();
          }
        }
        else
        {
          if (_isFocused)
          {
            yield return new WaitForSeconds(0.3f);
          }
          else
          {
            yield return new WaitForEndOfFrame();
          }
        }
      }
      else
      {
        if (_isFocused)
        {
          yield return new WaitForSeconds(0.3f);
        }
        else
        {
          yield return new WaitForEndOfFrame();
        }
      }
    }
    else
    {
      if (_isFocused)
      {
        yield return new WaitForSeconds(0.3f);
      }
      else
      {
        yield return new WaitForEndOfFrame();
      }
    }

  }

  void Update()
  {
    if (Input.GetKeyUp(KeyCode.Escape))
    {
      if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Game_Scene"))
      {
        var lightContainer = GameObject.Find("LightContainer");

        // While a LightContainer object exists in the scene, Escape is ignored entirely, including
        // for open popups.
        if (lightContainer != null)
        {
          return;
        }

        if (BHManageMenu.Instance.currentActivePopup.Count > 0)
        {
          // The last list entry is treated as the topmost popup, so repeated presses close popups
          // newest first.
          BHManageMenu.Instance.currentActivePopup[BHManageMenu.Instance.currentActivePopup.Count - 1].GetComponent<BHManageAnimation>().OnBackButtonPress();
        }
        else
        {
          if (BHEventGame.Instance.GameStatus == GameState.Playing && !BHMainGameScript.Instance.isWaitingForCatapultBall && !BHManageMenu.Instance.hasCalledAd)
          {
            BHEventGame.Instance.isPauseCaught = true;
            StartCoroutine(DropPauseLock());
            BHEventGame.Instance.GameStatus = GameState.Pause;

            if (BHMainGameScript.Instance.currentLevel == 1)
            {
              var line = GameObject.Find("Line");
              if (line != null)
              {
                line.GetComponent<BHLineDrawer>().lastMousePos = Vector3.zero;
              }
            }
          }
        }
      }
      else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Map_Scene"))
      {
        if (BHManageMenu.Instance.currentActivePopup.Count > 0)
        {
          BHManageMenu.Instance.currentActivePopup[BHManageMenu.Instance.currentActivePopup.Count - 1].GetComponent<BHManageAnimation>().OnBackButtonPress();
        }
        else
        {
          // Leaving the map needs the previous scene load to have finished and isBackButtonCaught
          // to be clear, so presses during loading do nothing.
          if (BHLoadingScreen.Instance.hasDoneLoadingScene && !BHEventGame.Instance.isBackButtonCaught)
          {
            BHManageMenu.Instance.isMapVisible = true;
            BHLoadingScreen.Instance.LoadSceneAsync("Menu_Scene");
          }
        }
      }
      else if (SceneManager.GetActiveScene() == SceneManager.GetSceneByName("Menu_Scene"))
      {
        if (BHManageMenu.Instance.currentActivePopup.Count > 0)
        {
          BHManageMenu.Instance.currentActivePopup[BHManageMenu.Instance.currentActivePopup.Count - 1].GetComponent<BHManageAnimation>().OnBackButtonPress();
        }
        else
        {
          BHManageMenu.Instance.ShowExitConfirm();
        }
      }
    }
  }

  /// <summary>
  /// Clears isPauseCaught 0.5 seconds after a pause; each pause starts its own copy of this
  /// coroutine.
  /// </summary>
  IEnumerator DropPauseLock()
  {
    yield return new WaitForSeconds(0.5f);
    BHEventGame.Instance.isPauseCaught = false;
  }

}
