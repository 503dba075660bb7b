using UnityEngine;

/// <summary>
/// The level scene's screen anchors, its camera and the flags of play.
/// </summary>
public partial class MainScene
{
    public Transform posAnchorBottom;
    public Transform posAnchorTop;
    public Transform posAnchorLeft;
    public Transform posAnchorRight;
    public Camera cameraTk2d;

    /// <summary>Set by the older ship scripts: the ship may not move / cannot be hit.</summary>
    [HideInInspector] public bool playerStopMove;
    [HideInInspector] public bool playerReloading;
    /// <summary>The next death of the ship is a revival instead of a lost life.</summary>
    [HideInInspector] public bool useRevival;
    [HideInInspector] public bool completeWithoutDying = true;
    [HideInInspector] public bool gameFinished;
    [HideInInspector] public bool gameStopping;
    [HideInInspector] public bool bossDead;
    [HideInInspector] public bool activeSkillIsPlaying;
}
