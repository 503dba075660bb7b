// Stand-in for Firebase Analytics: events are only recorded.
using System.Collections.Generic;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public Parameter(string parameterName, string parameterValue) { }
        public Parameter(string parameterName, long parameterValue) { }
    }

    public static class FirebaseAnalytics
    {
        public static readonly List<string> events = new List<string>();
        public static void LogEvent(string name) { events.Add(name); }
        /// <summary>
        /// The parameters are dropped here, whereas Firebase sends them with the event.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters) { events.Add(name); }
    }
}
