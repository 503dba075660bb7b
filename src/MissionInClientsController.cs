/*
 * Keeps a persistent, comma-separated queue of mission codes reported as complete but not yet
 * acknowledged by the server, and sends them through RestAPIClient. CompleteMission queues a code
 * and sends a PUT. The success event removes the code from the queue and sets a per-code completed
 * flag that stops further sends. At Start the stored queue is split and each code goes through
 * CompleteMission again, so codes left from an earlier session are retried.
 */
using System.Collections.Generic;
using UnityEngine;

public class MissionInClientsController : MonoBehaviour
{
    protected static MissionInClientsController _instance;

    // use this variable for checking if this singleton has been initialized
    protected bool _enabled = false;

    [SerializeField]
    public bool isTesting;

    private string global_source;

    [SerializeField]
    private string testingSourcePackage = "invaders.os.galaxy.space.shooter.attack.classic";

    private string key_complete_when_no_internet = "MissionCompleteWhenNoInternet";
    /// <summary>
    /// Returns the scene's instance, creating a bare GameObject with this component when none
    /// exists.
    /// </summary>
    public static MissionInClientsController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<MissionInClientsController>();
                if (_instance == null)
                {
                    GameObject go = new GameObject();
                    _instance = go.AddComponent<MissionInClientsController>();
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// The first instance survives scene loads and becomes _instance; any later one destroys its
    /// own GameObject.
    /// </summary>
    protected virtual void Awake()
    {
        if (!Application.isPlaying)
        {
            return;
        }
        // While there is already another instance of this singleton in our scene, we destroy our self.
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this.transform.gameObject);
            _enabled = true;
        }
        else if (this != _instance)
        {
            Destroy(this.gameObject);
        }
    }

    public void Start()
    {
        // Retrying before subscribing still catches the replies: the PUT coroutines wait on the
        // web request, so their success events arrive on a later frame.
        GetMissionCompleteNotPutToServer();
        RestAPIClient.OnMissionCompletePutSuccess += PutMissionCompleteSuccess;
    }

    private void GetMissionCompleteNotPutToServer()
    {
        if (PlayerPrefs.HasKey(key_complete_when_no_internet))
        {
            string missionCode = PlayerPrefs.GetString(key_complete_when_no_internet);
            if (string.IsNullOrEmpty(missionCode) || missionCode == " ")
            {
                return;
            }
            string remainingCodes = missionCode;
            int numberOfMission = 0;
            // Example: stored "a,b,c" has two commas, so the array holds three slots; the loop
            // takes "a" and "b" off the front, and "c" is what remains.
            for (int i = 0; i < missionCode.Length; i++)
            {
                if (missionCode[i] == ',')
                {
                    numberOfMission++;
                }
            }
            string[] arrayMissionCode = new string[numberOfMission + 1];
            for (int i = 0; i < numberOfMission; i++)
            {
                arrayMissionCode[i] = remainingCodes.Substring(0, remainingCodes.IndexOf(','));
                remainingCodes = remainingCodes.Remove(0, remainingCodes.IndexOf(',') + 1);
                CompleteMission(arrayMissionCode[i]);
            }
            arrayMissionCode[numberOfMission] = remainingCodes;
            CompleteMission(arrayMissionCode[numberOfMission]);
        }
    }

    private void PutMissionCompleteSuccess(string missionCode)
    {
        // An emptied queue deletes the key so HasKey is false next time, letting CompleteMission
        // start a fresh queue.
        string key = string.Format("offerWall_MissionCompleted_{0}", missionCode);
        string caching = PlayerPrefs.GetString(key_complete_when_no_internet);
        caching = RemoveStringFromString(caching, missionCode);

        if(string.IsNullOrEmpty(caching))
        {
            PlayerPrefs.DeleteKey(key_complete_when_no_internet);
        }
        else
        {
            PlayerPrefs.SetString(key_complete_when_no_internet, caching);
        }
        PlayerPrefs.SetInt(key, 1);
    }

    // method is public cause other things can use it :)
    public void CompleteMission(string missionCode)
    {
        // Nothing is recorded unless the stored install source is non-empty and differs from the
        // google-play value.
        if ( string.IsNullOrEmpty(PlayerPrefs.GetString("SourcePackgage")) || PlayerPrefs.GetString("SourcePackgage") ==  "google-play" || PlayerPrefs.GetString("SourcePackgage") == string.Empty)
        {
            return;
        }

        string key = string.Format("offerWall_MissionCompleted_{0}", missionCode);
        if (!PlayerPrefs.HasKey(key))
        {
            // A new queue starts with the bare code; later codes are appended after a comma unless
            // already present, tested with both sides wrapped in commas so "ab" does not match
            // inside "a,abc".
            if (!PlayerPrefs.HasKey(key_complete_when_no_internet))
            {
                PlayerPrefs.SetString(key_complete_when_no_internet, missionCode);
            }
            else if (!("," + PlayerPrefs.GetString(key_complete_when_no_internet) + ",").Contains("," + missionCode + ","))
            {
                string caching = PlayerPrefs.GetString(key_complete_when_no_internet);
                PlayerPrefs.SetString(key_complete_when_no_internet, string.Format("{0},{1}", caching, missionCode));
            }
            // The PUT is sent even when the code was already queued; if RestAPIClient has no
            // device ID it sends nothing and the code stays queued for the next Start.
            RestAPIClient.Instance.PutMissionComplete(missionCode);
        }
    }

    string RemoveStringFromString(string parent, string child)
    {
        string result = parent;
        if (!("," + parent + ",").Contains("," + child + ","))
        {
            return parent;
        }

        // Examples with parent "a,bb,c": child "bb" is found at 2 in ",a,bb,c,", so ",bb" is
        // removed from index 1, giving "a,c"; child "a" is at 0, so "a," goes, giving "bb,c"; a
        // parent equal to the child becomes empty.
        int indexOfChild = ("," + parent + ",").IndexOf("," + child + ",", 0);
        int lengthOfChild = child.Length;

        if (indexOfChild == 0)
        {
            int neededRemove;
            if (parent.Length == lengthOfChild)
            {
                neededRemove = 0;
            }
            else
            {
                neededRemove = 1;
            }
            result = result.Remove(indexOfChild, lengthOfChild + neededRemove);
        }
        else
        {
            int neededRemove = 1;
            result = result.Remove(indexOfChild - 1, lengthOfChild + neededRemove);
        }
        return result;
    }

    private void OnDestroy()
    {
        RestAPIClient.OnMissionCompletePutSuccess -= PutMissionCompleteSuccess;
    }

}
