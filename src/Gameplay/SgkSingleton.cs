using UnityEngine;

namespace SkyGameKit
{
    /// <summary>
    /// Scene singleton of the level classes: Instance is the instance that woke last, else the
    /// first active one found (a derived class counts).
    /// </summary>
    public class SgkSingleton<T> : MonoBehaviour where T : MonoBehaviour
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
}
