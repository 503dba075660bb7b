using UnityEngine;

/// <summary>
/// One offer-wall entry: a mission for a game, plus this device's progress on it. Entries marked
/// invisibled are skipped when lists are built.
/// </summary>
public class NewClientOfferWall
{
    public string id;

    public ClientMission mission;

    public ClientGame game;
    
    public bool finished;

    public bool claimed;

    public bool invisibled;
}

/// <summary>
/// Payload of a successful offer-wall request. The handlers here read only offerWalls.
/// </summary>
public class ClientDataOfferWall
{
    //id
    public string id;
    //deviceId: device ID
    public string deviceId;
    //gamePackage: package name
    public string gamePackage;
    //sourceInstalled: source package
    public string sourceInstalled;

    public int[] itemsFinished;

    public int[] itemsClaimed;

    public string[] gamesInvisibled;

    public NewClientOfferWall[] offerWalls;
}

/// <summary>
/// The code "install" gets its own check in RestAPIClient. The command must name a ButtonState
/// member, because MissionHandler parses it into one.
/// </summary>
public class ClientMission
{
    // install
    public string code;

    // Install appointed game
    public string name;

    // main | external
    public string command;

    // 100
    public string reward;

    // gold coins | diamonds
    public string rewardKind;
}

public class ClientGame
{
    // package name of the game
    public string package;

    // name of the game
    public string name;

    // url icon
    public string avatarUrl;
}
