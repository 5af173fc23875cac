using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class BHButtonFacebook : MonoBehaviour
{
    /// <summary>
    /// True shows the button only while logged in; false shows it only while logged out.
    /// </summary>
    public bool showIfLogged;

    public GameObject button;

    void Awake()
    {

        if (button == null)
        {
            button = this.gameObject;
        }

        BHManageNetwork.OnLoginEvent += Login;
        BHManageNetwork.OnLogoutEvent += LogOut;
        // Sync once at start; later logins and logouts reach it through the events, even while
        // the button it hides is this object itself.
        SwitchButton();

    }

    void OnDestroy()
    {
        BHManageNetwork.OnLoginEvent -= Login;
        BHManageNetwork.OnLogoutEvent -= LogOut;
    }

    void SwitchButton( )
    {
        if (FB.IsLoggedIn)
        {
            button.SetActive(showIfLogged);
        }
        else
        {
            button.SetActive(!showIfLogged);
        }
    }

    void Login()
    {
        SwitchButton();
    }

    void LogOut()
    {
        SwitchButton();
    }
}
