// Stand-in for Firebase (the app's dependency check) and Firebase Remote Config: the server is not rebuilt; a fetch reads a local JSON settings file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public class FirebaseApp
    {
        /// <summary>The phone has Google Play services: the check ends on the next frame with Available.</summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return NextFrame(() => DependencyStatus.Available);
        }

        /// <summary>A task the frame loop ends on its next frame with the work's result (or its exception).</summary>
        internal static Task<T> NextFrame<T>(Func<T> work)
        {
            var done = new TaskCompletionSource<T>();
            UnityEngine.PlayerLoop.After(0f, true, () =>
            {
                try { done.SetResult(work()); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task;
        }
    }
}

namespace Firebase.RemoteConfig
{
    public enum LastFetchStatus { Success, Failure, Pending }
    public enum FetchFailureReason { Error, Throttled }

    public struct ConfigValue
    {
        readonly string value;
        internal ConfigValue(string value) { this.value = value; }
        public string StringValue { get { return value ?? string.Empty; } }
    }

    public class ConfigInfo
    {
        public DateTime FetchTime { get; internal set; }
        public LastFetchStatus LastFetchStatus { get; internal set; } = LastFetchStatus.Pending;
        public FetchFailureReason LastFetchFailureReason { get; internal set; }
        public DateTime ThrottledEndTime { get; internal set; }
    }

    public static class FirebaseRemoteConfig
    {
        /// <summary>Setting: the JSON file (one object of key/value pairs) a fetch reads as the server's values.</summary>
        public static string SettingsFile;
        static Dictionary<string, string> defaults = new Dictionary<string, string>();
        static Dictionary<string, string> fetched;
        static Dictionary<string, string> active = new Dictionary<string, string>();
        public static ConfigInfo Info { get; private set; } = new ConfigInfo();

        static FirebaseRemoteConfig() { UnityEngine.PlayerLoop.OnReset += Reset; }

        /// <summary>Forgets the defaults and the fetched and active values (a fresh install).</summary>
        static void Reset()
        {
            defaults = new Dictionary<string, string>();
            fetched = null;
            active = new Dictionary<string, string>();
            Info = new ConfigInfo();
        }

        static string Text(object value)
        {
            if (value is bool b) return b ? "true" : "false";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public static void SetDefaults(IDictionary<string, object> values)
        {
            defaults = values.ToDictionary(p => p.Key, p => Text(p.Value));
        }

        public static ConfigValue GetValue(string key)
        {
            if (active.TryGetValue(key, out string value)) return new ConfigValue(value);
            defaults.TryGetValue(key, out value);
            return new ConfigValue(value);
        }

        public static IEnumerable<string> Keys { get { return active.Keys.Union(defaults.Keys).ToArray(); } }

        public static IEnumerable<string> GetKeysByPrefix(string prefix) { return Keys.Where(k => k.StartsWith(prefix)).ToArray(); }

        /// <summary>Reads the settings file on the next frame; a missing file fails the fetch.</summary>
        public static Task FetchAsync(TimeSpan cacheExpiration)
        {
            return FirebaseApp.NextFrame(() =>
            {
                string path = SettingsFile;
                if (path == null || !File.Exists(path))
                {
                    Info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Failure, LastFetchFailureReason = FetchFailureReason.Error, FetchTime = Info.FetchTime };
                    throw new IOException("Remote config fetch failed: no settings file");
                }
                fetched = JObject.Parse(File.ReadAllText(path)).Properties()
                    .ToDictionary(p => p.Name, p => p.Value.Type == JTokenType.String ? (string)p.Value : p.Value.ToString(Newtonsoft.Json.Formatting.None));
                Info = new ConfigInfo { LastFetchStatus = LastFetchStatus.Success, FetchTime = DateTime.Now };
                return true;
            });
        }

        /// <summary>The fetched values become current; false when nothing new was fetched.</summary>
        public static bool ActivateFetched()
        {
            if (fetched == null) return false;
            active = fetched;
            fetched = null;
            return true;
        }
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        /// <summary>Runs the continuation on the frame loop, on the first frame that finds the task ended.</summary>
        public static Task ContinueWithOnMainThread(this Task task, Action<Task> continuation)
        {
            var done = new TaskCompletionSource<bool>();
            void Check(float deltaTime, float unscaledDeltaTime)
            {
                if (!task.IsCompleted) return;
                UnityEngine.PlayerLoop.OnFrame -= Check;
                try { continuation(task); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            }
            UnityEngine.PlayerLoop.OnFrame += Check;
            return done.Task;
        }

        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            return ((Task)task).ContinueWithOnMainThread(t => continuation(task));
        }
    }
}
