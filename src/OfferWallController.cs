/*
 * Keeps one controller alive across scene loads and opens the offer-wall panel on demand. Start
 * picks the horizontal or vertical panel prefab from the screen orientation. It then subscribes to
 * RestAPIClient.WhenHasOfferWall and sends the first server request, and the reply sets
 * isHasOfferWall. ShowOfferWall returns early while a UIHandler exists. Otherwise it spawns a
 * canvas, adds an event system if the active scene's root objects have none, and places the chosen
 * panel inside the canvas.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DorleNoGame.Tools;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System.Linq;


public class OfferWallController : MonoBehaviour
{
    protected static OfferWallController _instance;
    protected bool _enabled;

    [SerializeField]
    private GameObject canvasPrefab;

    [SerializeField]
    private GameObject panelVertical;
    [SerializeField]
    private GameObject panelHorizontal;
    [SerializeField]
    private GameObject eventSystem;

    GameObject prefab;
    public bool isHasOfferWall;

    /// <summary>
    /// Lazy lookup that returns the cached instance, or else the one FindObjectOfType finds in the
    /// scene, or else a new empty GameObject with this component added.
    /// </summary>
    public static OfferWallController Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<OfferWallController>();
                if (_instance == null)
                {
                    GameObject obj = new GameObject();
                    _instance = obj.AddComponent<OfferWallController>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Does nothing outside play mode. The first instance to wake becomes the singleton and
    /// survives scene loads; a later, different instance destroys its own GameObject.
    /// </summary>
    protected virtual void Awake()
    {
        if (!Application.isPlaying)
        {
            return;
        }

        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(transform.gameObject);
            _enabled = true;
        }
        else
        {
            if (this != _instance)
                Destroy(gameObject);
        }
    }

    void Start()
    {  
        // Either landscape orientation selects the horizontal panel; portrait gets the vertical
        // one. This is read only once, so a later rotation doesn't change it.
        if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
        {
            prefab = panelHorizontal;
        }
        else
        {
            prefab = panelVertical;
        }

        isHasOfferWall = false;
        RestAPIClient.WhenHasOfferWall += WhenHasOfferWall;
        // The handler is subscribed before the request goes out, so a reply raising
        // WhenHasOfferWall reaches it.
        RestAPIClient.Instance.FirstRequestToServer();  
    }

    private void WhenHasOfferWall(bool hasOfferWall)
    {
        isHasOfferWall = hasOfferWall;
    }


    public void ShowOfferWall()
    {
        // An existing UIHandler makes this return, which keeps a second wall from being opened on
        // top of the first.
        UIHandler check = FindObjectOfType<UIHandler>();
        if (check != null)
        {
            return;
        }

        Scene currentScene = SceneManager.GetActiveScene();
        GameObject[] rootObjects = currentScene.GetRootGameObjects();

        List<Canvas> lstCanvas = new List<Canvas>();
        List<EventSystem> lstEventSystem = new List<EventSystem>();

        // Only root objects are scanned, so an EventSystem nested under another root object is not
        // counted.
        for (int i = 0; i < rootObjects.Length; ++i)
        {
            if (rootObjects[i].GetComponent<Canvas>() != null)
            {
                lstCanvas.Add(rootObjects[i].GetComponent<Canvas>());
            }

            if (rootObjects[i].GetComponent<EventSystem>() != null)
            {
                lstEventSystem.Add(rootObjects[i].GetComponent<EventSystem>());
            }
        }

        
        GameObject canCv = null;       
        canCv = Instantiate(canvasPrefab);


        // Without an EventSystem the panel's UI would receive no input, so one is spawned from the
        // prefab.
        if (lstEventSystem.Count <= 0)
        {
            Instantiate(eventSystem);
        }
    

        GameObject pnl = Instantiate(prefab);

        // Setting parent keeps the world position, so the panel's position and scale are reset
        // afterwards. A zero sizeDelta makes the panel match the canvas rect when its anchors
        // stretch.
        pnl.GetComponent<RectTransform>().parent = canCv.GetComponent<RectTransform>();
        pnl.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
        pnl.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        pnl.transform.localScale = Vector3.one;
    }
}
