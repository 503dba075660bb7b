// Stand-in for the Android device: a phone on which no other game is installed and no install referrer is set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Packages installed on the phone; empty unless a test adds some.</summary>
        public static readonly HashSet<string> installedPackages = new HashSet<string>();
        /// <summary>The install referrer's utm_source; null (none) unless a test sets one.</summary>
        public static string installReferrer;

        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "getLaunchIntentForPackage")
            {
                if (!installedPackages.Contains((string)args[0])) return default(T);
                return (T)(object)new AndroidJavaObject("android.content.Intent");
            }
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(methodName);
            return default(T);
        }
        public void Call(string methodName, params object[] args) { }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return default(T);
        }
        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (methodName == "getUTMSource") return (T)(object)installReferrer;
            return default(T);
        }
    }
}
