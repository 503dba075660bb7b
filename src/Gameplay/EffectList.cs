using SkyGameKit;
using UnityEngine;

/// <summary>
/// The effect prefabs of a level, spawned from the "ExplosionPool", and the skill's screen effects.
/// </summary>
public class EffectList : Singleton<EffectList>
{
    public Transform playerDie;
    public Transform playerDieAllLife;
    public Transform fxStartLevel;
    public Transform fxVictory;
    public Transform playerTriggerItem;
    public Transform playerTriggerGem;
    public Transform playerTriggerCoin;
    public Transform playerTriggerDiamond;
    public Transform playerTriggerPowerUp;
    public Transform playerTriggerSock;

    public GameObject timeSpherescreen;
    public GameObject activeSkillText;

    /// <summary>The tint of a button that can no longer be used.</summary>
    public Color colorHideButton = Color.gray;
}
