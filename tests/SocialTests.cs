/*
 * These tests cover the social login buttons, the Android share intent, the no-internet panel and
 * the item kind lookup, each starting from a freshly loaded scene.
 */
using UnityEngine;
using Xunit;

public class SocialTests
{
    [Fact]
    public void TheFacebookButtonsFollowTheLogin()
    {
        Play.Load("Menu_Scene");
        Assert.NotNull(Play.Find("LogInButton"));
        Assert.Null(Play.Find("LogOutButton"));
        // Logging in swaps the two buttons, and the logged-in state carries over into the next
        // scene.
        Play.Get<BHManageNetwork>("Network").LogIn();
        Assert.True(Facebook.Unity.FB.IsLoggedIn);
        Assert.Null(Play.Find("LogInButton"));
        Assert.NotNull(Play.Find("LogOutButton"));
        Host.LoadScene("Map_Scene");
        Assert.NotNull(Play.Find("LogOutButton"));
        // A button created while logged in hides its own object at once, and it reappears after
        // logging out.
        new GameObject("LogInItself").AddComponent<BHButtonFacebook>();
        Assert.Null(Play.Find("LogInItself"));
        Play.Get<BHManageNetwork>("Network").LogOut();
        Assert.NotNull(Play.Find("LogInButton"));
        Assert.NotNull(Play.Find("LogInItself"));
        Assert.Null(Play.Find("LogOutButton"));
    }

    [Fact]
    public void SharingStartsAChooserForTheSendIntent()
    {
        Play.Load("Menu_Scene");
        // The expected log wraps a text/plain SEND intent in a chooser, with the text followed by
        // " : " and a store link built from Application.identifier.
        CommonPluginClass.Share("Subject", "Title", "Play with me", "", "");
        Assert.True(Play.Logged("Started activity with android.content.Intent{action=android.intent.action.CHOOSER, android.intent.extra.INTENT=android.content.Intent{action=android.intent.action.SEND, type=text/plain, android.intent.extra.SUBJECT=Subject, android.intent.extra.TITLE=Title, android.intent.extra.TEXT=Play with me : https://play.google.com/store/apps/details?id=" + Application.identifier + "}, android.intent.extra.TITLE=Share Via}"));
    }

    [Fact]
    public void TheNoInternetPanelHidesTheButtonsUntilOk()
    {
        Play.Load("Map_Scene");
        Assert.True(InternetCheck.InternetChecked());
        // Setting the host reachability to NotReachable makes the check report false.
        Host.reachability = NetworkReachability.NotReachable;
        Assert.False(InternetCheck.InternetChecked());
        // The panel hides MapButtons until OkButton closes it and restores them.
        InternetCheck.NoInternetAvailable();
        Assert.NotNull(Play.Find("NoInternetPanel"));
        Assert.Null(Play.Find("MapButtons"));
        Play.Get<InternetCheck>("InternetCheck").OkButton();
        Assert.Null(Play.Find("NoInternetPanel"));
        Assert.NotNull(Play.Find("MapButtons"));
    }

    [Fact]
    public void AnItemKindNamesTheBallThatFollowsIt()
    {
        Play.Load("Game_Scene");
        var items = BHLevelEditorBase.THIS.items;
        // The first item kind names the second entry as the ball that follows it.
        Assert.Same(items[1], ((ItemKind)items[0]).GetNextBallAfterDestroy());
        // The entry appended at index 2 is not an item kind, and the lookup on index 2 is expected
        // to return null.
        items.Add("not an item kind");
        Assert.Null(new ItemKind { appearBallAfterDestroyNum = 2 }.GetNextBallAfterDestroy());
    }
}
