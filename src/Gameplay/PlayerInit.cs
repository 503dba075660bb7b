using SkyGameKit;
using UnityEngine;

/// <summary>
/// Builds the player's ship under this object when the level starts: the selected aircraft with
/// its trigger collider, sprite, blink tween and reload shield, and a wingman on each side.
/// initPlayerCompleted tells the other scripts the ship is there.
/// </summary>
public class PlayerInit : MonoBehaviour
{
    [HideInInspector]
    public bool initPlayerCompleted;

    /// <summary>Where the wingmen fly, beside the ship; the older ship's WingmanController fires from the same places.</summary>
    public static readonly Vector3 LeftWingmanPlace = new Vector3(-0.8f, -0.3f, 0f), RightWingmanPlace = new Vector3(0.8f, -0.3f, 0f);

    public Aircraft Aircraft { get; private set; }
    public Wingman LeftWingman { get; private set; }
    public Wingman RightWingman { get; private set; }
    /// <summary>The lives left: the top bar keeps and shows them, as it does for the older ship.</summary>
    public int Life { get { return Singleton<PanelUITop>.Instance.curLife; } }

    void Start()
    {
        AircraftTypeEnum type = CacheGame.GetSpaceShipUserSelected();
        GameObject ship = new GameObject("Aircraft_" + type);
        ship.tag = "Player";
        ship.transform.SetParent(transform, false);
        CircleCollider2D collider = ship.AddComponent<CircleCollider2D>();
        collider.isTrigger = true;
        collider.radius = 0.4f;
        ship.AddComponent<SpriteRenderer>();
        TweenAlpha blink = ship.AddComponent<TweenAlpha>();
        blink.from = 1f;
        blink.to = 0.3f;
        blink.duration = 0.2f;
        blink.enabled = false;
        GameObject shield = new GameObject("ShieldReload");
        shield.transform.SetParent(ship.transform, false);
        shield.SetActive(false);
        Aircraft = ship.AddComponent<Aircraft>();
        Aircraft.AircraftType = type;
        Aircraft.shieldReloadObj = shield;

        LeftWingman = AddWingman(ship.transform, WingmanPosType.Left, LeftWingmanPlace);
        RightWingman = AddWingman(ship.transform, WingmanPosType.Right, RightWingmanPlace);

        initPlayerCompleted = true;
    }

    private Wingman AddWingman(Transform ship, WingmanPosType pos, Vector3 place)
    {
        GameObject wingman = new GameObject("Wingman" + pos);
        wingman.transform.SetParent(ship, false);
        wingman.transform.localPosition = place;
        return wingman.AddComponent<Wingman>();
    }

    public void ChangeNumberLife(int change)
    {
        Singleton<PanelUITop>.Instance.SetTextLife(change);
    }
}
