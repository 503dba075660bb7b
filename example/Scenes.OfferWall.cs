using System.IO;
using Firebase.RemoteConfig;
using Newtonsoft.Json.Linq;
using OfferWallServer;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The remote config and the offer wall: their settings, the offer-wall server stand-in, and the
/// first scene's objects with the prefabs the wall is built from.
/// </summary>
public static partial class Scenes
{
    public static OfferWallBackend offerWallServer;

    /// <summary>Settings: the remote-config file a fetch reads; the offer-wall server's port and offers file.</summary>
    public static void StartOfferWall(JObject settings, string dir)
    {
        FirebaseRemoteConfig.SettingsFile = Path.Combine(dir, (string)settings["remoteConfig"]);
        offerWallServer = new OfferWallBackend((int)settings["offerWallPort"], OfferWallBackend.ReadFile(Path.Combine(dir, (string)settings["offerWallData"])));
    }

    /// <summary>Remote config, the offer-wall client and controller, and this game's own missions; all kept across scenes.</summary>
    static void BuildOfferWall()
    {
        Add<FireBaseRemote>(Root("FireBaseRemote"));
        Add<RestAPIClient>(Root("RestAPIClient"));
        OfferWallController wall = Add<OfferWallController>(Root("OfferWallController"));
        // Started after the controller, which gives the client the saved device id.
        Add<MissionInClientsController>(Root("MissionInClientsController"));
        // Prefabs are active objects kept under an inactive holder: out of play until instantiated.
        GameObject prefabs = new GameObject("Prefabs");
        prefabs.SetActive(false);
        prefabs.transform.SetParent(wall.transform, false);
        Add<Canvas>(Prefab(wall.gameObject, "canvasPrefab", prefabs));
        Add<EventSystem>(Prefab(wall.gameObject, "eventSystem", prefabs));
        OfferWallPanel(Prefab(wall.gameObject, "panelVertical", prefabs), Orientation.Vertical, prefabs);
        OfferWallPanel(Prefab(wall.gameObject, "panelHorizontal", prefabs), Orientation.Horizontal, prefabs);
    }

    /// <summary>The panel (UIHandler) with its prefabs: the game's bar with a mission template, and the claim notice.</summary>
    static void OfferWallPanel(GameObject panel, Orientation orientation, GameObject prefabs)
    {
        UIHandler handler = Add<UIHandler>(panel);
        SetField(handler, "orientation", orientation);
        GameObject bar = Prefab(panel, "AppBar", prefabs);
        Add<AppHandler>(bar);
        UIMissionCreater creater = Add<UIMissionCreater>(bar);
        Object.DestroyImmediate(bar.transform.Find("appRect").gameObject);
        SetField(creater, "appRect", bar.GetComponent<RectTransform>());
        GameObject mission = bar.transform.Find("mission").gameObject;
        mission.SetActive(true);
        MissionHandler missionHandler = Add<MissionHandler>(mission);
        mission.transform.Find("buttonEarn").gameObject.AddComponent<Image>();
        Wire("MissionHandler.ClickButton", "buttonEarn");
        SetField(missionHandler, "spriteClaimedButton", Art("btn_done"));
        SetField(missionHandler, "spriteUnFinishButton", new[] { Art("btn_earn"), Art("btn_earn_pressed") });
        SetField(missionHandler, "spriteUnClaimButton", new[] { Art("btn_claim"), Art("btn_claim_pressed") });
        Add<DialogController>(Prefab(panel, "dialog", prefabs));
    }

    /// <summary>The blank object the scene wiring gave the owner's field, made a prefab.</summary>
    static GameObject Prefab(GameObject owner, string field, GameObject prefabs)
    {
        GameObject go = owner.transform.Find(field).gameObject;
        go.transform.SetParent(prefabs.transform, false);
        go.SetActive(true);
        return go;
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }
}
