// Stand-in for the Facebook SDK for Unity (Facebook.Unity), the sign-in service: logging in
// succeeds and logging out ends it.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result);

    public interface ILoginResult
    {
        string Error { get; }
    }

    public static class FB
    {
        class LoginResult : ILoginResult { public string Error { get { return null; } } }

        public static bool IsLoggedIn { get; private set; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            Host.Log("Facebook: logged in");
            callback?.Invoke(new LoginResult());
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
            Host.Log("Facebook: logged out");
        }
    }
}
