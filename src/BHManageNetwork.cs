/*
 * Facebook login and logout: OnLoginEvent fires only when the login callback has no error and FB
 * reports a logged-in user, while OnLogoutEvent fires right after FB.LogOut returns.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class BHManageNetwork : MonoBehaviour
{
    public delegate void NetworkDelegate();
    public static NetworkDelegate OnLoginEvent;
    public static NetworkDelegate OnLogoutEvent;

    public void LogIn()
    {
        FB.LogInWithReadPermissions(new List<string> { "public_profile" }, result =>
        {
            if (result.Error == null && FB.IsLoggedIn && OnLoginEvent != null) OnLoginEvent();
        });
    }

    public void LogOut()
    {
        FB.LogOut();
        if (OnLogoutEvent != null) OnLogoutEvent();
    }
}
