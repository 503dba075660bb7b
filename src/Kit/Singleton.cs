using System;
using System.Collections;
using UnityEngine;

namespace SkyGameKit
{
    /// <summary>
    /// Scene singleton: Instance is the instance that woke last, else the first active one found.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }
                return instance;
            }
        }

        protected virtual void Awake()
        {
            instance = this as T;
        }
    }

    public static class DelayExtension
    {
        /// <summary>Calls the action once after the delay, on scaled time unless ignoreTimeScale.</summary>
        public static Coroutine Delay(this MonoBehaviour behaviour, float delay, Action action, bool ignoreTimeScale = false)
        {
            return behaviour.StartCoroutine(DelayRoutine(delay, action, ignoreTimeScale));
        }

        private static IEnumerator DelayRoutine(float delay, Action action, bool ignoreTimeScale)
        {
            if (ignoreTimeScale)
            {
                yield return new WaitForSecondsRealtime(delay);
            }
            else
            {
                yield return new WaitForSeconds(delay);
            }
            action();
        }
    }
}
