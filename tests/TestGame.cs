using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameServerStandIn;
using GiftCodeService;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for a test, the way the example does, with empty saved data.
/// </summary>
public static class TestGame
{
    public static void Start(Action prepare = null)
    {
        PlayerLoop.Reset();
        PlayerPrefs.Load(null);
        Debug.errors.Clear();
        GameContext.readyClickShowPopup = false;
        GameContext.showPopupDailyLogin = true;
        GameContext.typeLoadPopupSelectEndless = GameContext.TypeLoadPopupSelectEndless.NotShow;
        GameContext.typeLoadPopupSelectEvent = GameContext.TypeLoadPopupSelectEvent.NotShow;
        GameContext.typeOpenSceneFromTry = GameContext.TypeOpenSceneFromTry.NotShow;
        CachePvp.dateTime = DateTime.Now;
        // A game server with no accounts and the shop's defaults: each start opens a new account.
        Scenes.gameServer = new GameServer("{}");
        // The test's own gift-code service, on a free port, so that runs at once don't collide.
        Scenes.giftCodeServer ??= new GiftCodeServer(GiftCodePort, new GiftCode[0]);
        prepare?.Invoke();
        Scenes.Register();
        SceneManager.Load(Scenes.First);
        PlayerLoop.Run(0.1f);
    }

    public static readonly int GiftCodePort = FreePort();

    /// <summary>A loopback port no one listens on now.</summary>
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>Texts of the toasts showing now.</summary>
    public static string[] Toasts()
    {
        return UnityEngine.Object.FindObjectsOfType<NotificationText>().Select(n => n.lNotifiButton.text).ToArray();
    }

    public static void Tap(string handler, params string[] args)
    {
        Program.Tap(handler, args);
        PlayerLoop.Step();
    }

    public static void NoErrors()
    {
        Assert.Empty(Debug.errors);
    }
}
