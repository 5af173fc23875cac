using UnityEngine;

/// <summary>
/// Sits on every popup: an open popup is listed in BHManageMenu.currentActivePopup, so the back key
/// can close the top one.
/// </summary>
public class BHManageAnimation : MonoBehaviour
{
    void OnEnable()
    {
        BHManageMenu.Instance.currentActivePopup.Add(gameObject);
    }

    void OnDisable()
    {
        BHManageMenu.Instance.currentActivePopup.Remove(gameObject);
    }

    public void OnBackButtonPress()
    {
        gameObject.SetActive(false);
    }
}
