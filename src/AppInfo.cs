/*
 * Holds one offer-wall app: its icon, display name, package name, invisibility flag and missions.
 */
using System.Collections.Generic;
using UnityEngine;

public class AppInfo
{
    public Sprite icon;
    public string name;
    public string packageName;

    public bool isInvisible;
    public List<MissionInfo> missions = new List<MissionInfo>();

    public AppInfo()
    {

    }
    public AppInfo(Sprite icon, string name,List<MissionInfo> missionList, string pckName, bool invisible)
    {
        this.icon = icon;
        this.name = name;
        // Copies the list, so later edits to missionList don't reach this app; a null list throws
        // here.
        this.missions = new List<MissionInfo>(missionList);
        packageName = pckName;
        isInvisible = invisible;
    }
}
