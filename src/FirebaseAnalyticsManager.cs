/*
 * Sends game events to Firebase Analytics. Start logs GameStarted once per process, guarded by the
 * static flag, and CommonPluginClass and IAPPurchaser call the static helpers.
 */
using UnityEngine;
using Firebase;
using Firebase.Analytics;

public class FirebaseAnalyticsManager : MonoBehaviour
{
    public static bool  isAnalyticsCalled = false;

    void Awake ()
    {
    }

    void Start ()
    {
        if (!isAnalyticsCalled)
        {
            isAnalyticsCalled = true;
            AnalyticsLogString("GameStarted");
        }
    }

    void OnApplicationQuit ()
    {
    }

    public static void AnalyticsLogString(string screenName)
    {
        Debug.Log(screenName);
        // Each screen name is sent as the group id parameter of the standard join-group event, not
        // as an event of its own.
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventJoinGroup,FirebaseAnalytics.ParameterGroupId,  screenName);
    }

    public static void AnalyticsLogTransaction(string transid,string productName, double currencyValue)
    {
        Debug.Log(transid); 
        // The transaction id, item name and price from CommonPluginConfig are sent as parameters
        // of the select-content event.
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventSelectContent,
                       new Parameter(FirebaseAnalytics.ParameterTransactionId, transid),
                       new Parameter(FirebaseAnalytics.ParameterItemName, productName),
                       new Parameter(FirebaseAnalytics.ParameterValue, currencyValue));
    }

    public void TestLogEvent()
    {
        AnalyticsLogString ("Level Finished");
    }

    public void TestLogTrans()
    {
        AnalyticsLogTransaction("transID1","coins 100" , 0.99);
    }

}
