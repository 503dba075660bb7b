// Stand-in for Firebase Analytics: events are only recorded.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string name;
        public readonly object value;
        public Parameter(string parameterName, string parameterValue) { name = parameterName; value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { name = parameterName; value = parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public static readonly List<string> events = new List<string>();
        public static void LogEvent(string name) { events.Add(name); }
        public static void LogEvent(string name, params Parameter[] parameters) { events.Add(name); }
    }
}
