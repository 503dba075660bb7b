/*
 * Plain holder for one mission of an app: its name, reward and reward kind, command, package name,
 * code, and whether it is finished and claimed.
 */
using UnityEngine;

public class MissionInfo
{
    public string name;
    public string packageName;
    public string reward;
    public string rewardKind;
    public string command;
    public bool isFinish;
    public bool isClaimed;
    public string code;
    
    public MissionInfo()
    {
        
    }
    /// <summary>
    /// The argument order differs from the field order: cmd and pckName come before kindOfReward,
    /// and code comes last.
    /// </summary>
    public MissionInfo(string name, string reward, bool isFinish, bool isClaimed, string cmd, string pckName, string kindOfReward, string code)
    {
        this.name = name;
        this.reward = reward;
        this.isFinish = isFinish;
        this.isClaimed = isClaimed;
        command = cmd;
        packageName = pckName;
        rewardKind = kindOfReward;
        this.code = code;
    }
}
