using UnityEngine;

public class CheckInstallingGameController : MonoBehaviour {

    public static bool IsAppInstalled(string bundleID)
    {
        bool flag = false;
        AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject launchIntent = null;

        //if the app is installed, no errors. Else, doesn't get past next line
        try
        {
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        if(launchIntent != null)
        {
            flag = true;
        }
        up.Dispose();
        ca.Dispose();
        packageManager.Dispose();
        if(launchIntent != null)
        {
            launchIntent.Dispose();
        }
        return flag;
    }
}
