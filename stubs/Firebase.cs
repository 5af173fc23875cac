// Stand-in for Firebase Analytics for Unity (Firebase, Firebase.Analytics), the analytics
// service: each event is logged.
using System.Linq;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        readonly string text;
        public Parameter(string name, string value) { text = name + "=" + value; }
        public Parameter(string name, double value) { text = name + "=" + value; }
        public override string ToString() { return text; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventJoinGroup = "join_group", EventSelectContent = "select_content";
        public const string ParameterGroupId = "group_id", ParameterTransactionId = "transaction_id";
        public const string ParameterItemName = "item_name", ParameterValue = "value";

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            Host.Log("Analytics event " + name + ": " + string.Join(", ", parameters.Select(p => p.ToString())));
        }
    }
}
