using System.Collections.Generic;
using System.Reflection;
using DorleNoGame.Tools;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The scene builders: each creates the scene's root objects and adds the components Unity would
/// load for it; the stand-in fills their references.
/// </summary>
public static partial class Scenes
{
    public const string First = "Init";

    public static void Register()
    {
        SceneManager.Register(First, BuildInit);
        SceneManager.Register("Home", BuildHome);
        SceneManager.Register("SelectLevel", BuildSelectLevel);
        RegisterLevels();
        RegisterGameplay();
    }

    static GameObject Root(string name)
    {
        return new GameObject(name);
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        return SceneWiring.Add<T>(go);
    }

    /// <summary>Sets a serialized field as the scene's inspector holds it.</summary>
    static void SetField(object owner, string field, object value)
    {
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
    }

    /// <summary>A serialized field's value as the scene holds it.</summary>
    internal static T GetField<T>(object owner, string field)
    {
        return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
    }

    /// <summary>The buttons the scenes wire to handlers: Type.Method to the handler's field that holds its button.</summary>
    internal static readonly Dictionary<string, string> wiredButtons = new Dictionary<string, string>();

    /// <summary>Wires the button that the handler's field holds to the handler: a tap goes through it.</summary>
    static void Wire(string handler, string buttonField)
    {
        wiredButtons[handler] = buttonField;
    }

    /// <summary>The persistent managers, kept across scenes; then Home.</summary>
    static void BuildInit()
    {
        Add<PopupManager>(Root("PopupManager"));
        BuildPvpPopups();
        Add<OsAdsManager>(Root("OsAdsManager"));
        BuildStore();
        BuildOfferWall();
        SceneManager.LoadScene("Home");
    }

    static void BuildHome()
    {
        Add<LoadingSceneManager>(Root("Loading"));
        PopupManagerDortalor popups = Add<PopupManagerDortalor>(Root("PopupManagerDortalor"));
        Add<PopupShop>(popups.popupShop);
        Add<ExitPopup>(popups.popupExitGame);
        Add<PopupItemReward>(popups.popupItemReward);
        BuildHangar(popups);
        BuildShop(popups);
        BuildGiftCode(popups);
        Add<PanelCoinGem>(Root("PanelCoinGem"));
        GameObject home = Root("HomeScene");
        HomeScene scene = Add<HomeScene>(home);
        scene.btnLuckyWheelObj.SetActive(true);
        scene.popupDailyLoginObj = scene.scripDailyLogin.gameObject;
        Add<ButtonTopRightHome>(scene.dailyLoginBtn);
        Add<ButtonTopRightHome>(scene.btnOfferWallObj);
        Add<HomeButton>(Root("HomeButton"));
        BuildRewards(popups, scene);
    }

    static void BuildSelectLevel()
    {
        BuildLevelSelect();
    }
}
