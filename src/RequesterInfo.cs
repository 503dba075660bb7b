/*
 * Serializable shapes for offer-wall server data. They are a status, code and message envelope
 * with a data part, an offer-wall record holding advertised games and their missions, a bare
 * envelope, and a create reply carrying finished and claimed item arrays.
 */
using DorleNoGame.Tools;
using System;
using System.Collections.Generic;


using UnityEngine;

[Serializable]
public class RequesterInfo
{
    public string status;
    public int code;
    public string message;
    public ClientDataOfferWall data;
}


[Serializable]
public class OfferWallInfo
{
    public string id;
    public string deviceId;
    public string gamePackage;
    public string installedFromPackage;
    public List<AppInfoRequest> adsGames = new List<AppInfoRequest>();
}

[Serializable]
public class AppInfoRequest
{
    public string package;
    public string name;
    public string avatarUrl;
    public bool invisibled;
    public List<MissionInfoRequest> missions = new List<MissionInfoRequest>();
}

[Serializable]
public class MissionInfoRequest
{
    public string code;
    public string name;
    public string command;
    public string reward;
    public bool finished;
    public bool claimed;
    public string rewardKind;
}

/// <summary>
/// The same status, code and message envelope as RequesterInfo, but with no data part.
/// </summary>
[Serializable]
public class ResultWhenPostOrPut
{
    public string status;
    public int code;
    public string message;
}


[Serializable]
public class CreateOfferWallSuccess
{
    public string status;
    public int code;
    public string message;
    public DataCreateOfferWallSuccess data;
}

/// <summary>
/// The record inside a CreateOfferWallSuccess reply. It holds its own id, device and game fields,
/// with two int arrays instead of a game list.
/// </summary>
[Serializable]
public class DataCreateOfferWallSuccess
{
    public string id;
    public string deviceId;
    public string gamePackage;
    public string sourceInstalled;
    public int[] itemsFinished;
    public int[] itemsClaimed;
}
