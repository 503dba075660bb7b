/*
 * Reads a UTM source string from an Android Java helper class, passing it the current Unity
 * activity. GetUTMInfo turns a null Java result into an empty string. The Java calls need an
 * Android player to run.
 */
using UnityEngine;

public class UtmHelper : MonoBehaviour
{
    public static string utm_source = string.Empty;
    public UtmHelper()
    {

    }

    public void Start()
    {
        AndroidJavaClass JavaStatic = new AndroidJavaClass("dev.dorleno.utmparser.StaticJavaFunction");
    }

    public static string GetUTMInfo()
    {
        // The using blocks release the Java class and activity references when the method returns.
        using (AndroidJavaClass JavaStatic = new AndroidJavaClass("dev.dorleno.utmparser.StaticJavaFunction"))
        {
            using AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            using AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // A null from the Java side is reported in the log and returned as an empty string;
            // otherwise the helper is called again and that value is returned.
            if (JavaStatic.CallStatic<string>("getUTMSource", jo) == null)
            {
                Debug.Log("UTM NULL");

                return string.Empty;
            }


            return JavaStatic.CallStatic<string>("getUTMSource", jo);
        }
    }
}
