/*
 * Asks the Android PackageManager, through the JNI bridge, whether a package has a launch intent,
 * and treats that as the app being installed.
 */
using UnityEngine;

public class CheckInstallingGameController : MonoBehaviour {

    public static bool IsAppInstalled(string bundleID)
    {
        bool isInstalled = false;
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        //if the app is installed, no errors. Else, doesn't get past next line
        try
        {
            // A null intent or a thrown Java exception both leave isInstalled false, so a package
            // with no launcher activity also reads as not installed.
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        if(launchIntent != null)
        {
            isInstalled = true;
        }
        // Each Java proxy holds a JNI reference, so each is released here; launchIntent is
        // disposed only when one was obtained.
        unityPlayer.Dispose();
        currentActivity.Dispose();
        packageManager.Dispose();
        if(launchIntent != null)
        {
            launchIntent.Dispose();
        }
        return isInstalled;
    }
}
