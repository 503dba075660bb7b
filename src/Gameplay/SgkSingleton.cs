namespace SkyGameKit
{
    /// <summary>
    /// The scene singleton under the name the level classes use.
    /// </summary>
    public class SgkSingleton<T> : Singleton<T> where T : UnityEngine.MonoBehaviour
    {
    }
}
