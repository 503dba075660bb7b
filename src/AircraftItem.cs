/*
 * Drives one selectable aircraft tile in the hangar. On Awake it finds its child sprites by name,
 * hooks its button and reads the saved rank for its aircraft type, and on Start it draws the icon
 * and rank badge. Outside code switches the tile between normal, locked and selected looks through
 * the SetAs methods and toggles the focus overlay separately. A click is forwarded as an
 * "OnHangarItemChanged" message carrying the tile, but only while the focus overlay is hidden.
 */
using System.Collections.Generic;
using UnityEngine;
using com.ootii.Messages;

public class AircraftItem : BaseSelectItem
{
    /// <summary>
    /// Set per tile in the inspector; it selects both the saved rank and the icon sprite name.
    /// </summary>
    [SerializeField] private AircraftTypeEnum aircraftType = AircraftTypeEnum.BataFD;

    private UISprite sIcon;
    private UISprite sRank;
    private UISprite sBG;

    private GameObject sLocked;
    private GameObject sFocus;

    private UIButton btnItem; 
    private EventDelegate onClickItemCallback;

    #region Properties
    public AircraftTypeEnum AircraftType {
        get { return aircraftType;  }
    }
    #endregion

    #region MonoBehaviour
    private void Awake()
    {
        sIcon = ZaltebexUtils.FindChild(transform, "sIcon").GetComponent<UISprite>();
        sRank = ZaltebexUtils.FindChild(transform, "sRank").GetComponent<UISprite>();
        sBG = ZaltebexUtils.FindChild(transform, "sBG").GetComponent<UISprite>();

        sLocked = ZaltebexUtils.FindChild(transform, "sLocked").gameObject;
        // The focus overlay is the child named "sLockedAndSelected", so ShowFocusEffect,
        // HideFocusEffect and the click check all act on that object.
        sFocus = ZaltebexUtils.FindChild(transform, "sLockedAndSelected").gameObject;

        btnItem = GetComponent<UIButton>();
        // The delegate is kept in a field so OnDestroy can remove the same instance it added here.
        onClickItemCallback = new EventDelegate(OnClickItem);
        btnItem.onClick.Add(onClickItemCallback);
        LoadData();
    }


    private void Start()
    {
        // Runs after Awake has cached the sprites and LoadData has set rank, both of which
        // UpdateRankUI reads.
        UpdateRankUI();
    }

    private void OnDestroy()
    {
        btnItem.onClick.Remove(onClickItemCallback);
    }

    #endregion

    public void SetAsNormal()
    {
        stage = ItemStage.Normal;
        sBG.spriteName = "hangar_item_BG";
        sLocked.SetActive(false);
        sFocus.SetActive(false);

    }

    public void SetAsLocked()
    {
        stage = ItemStage.Locked;
        sBG.spriteName = "hangar_item_BG";
        sLocked.SetActive(true);
        sFocus.SetActive(false);

        if (aircraftType == AircraftTypeEnum.CandyPine || aircraftType == AircraftTypeEnum.RadiantStar)
        {
            // For these two types a locked tile is hidden entirely instead of showing the lock
            // overlay.
            gameObject.SetActive(false);
        }
    }

    public void SetAsSelected()
    {
        stage = ItemStage.Selected;
        sBG.spriteName = "hangar_item_BG3";
        sLocked.SetActive(false);
        sFocus.SetActive(false);
    }

    public void ShowFocusEffect()
    {
        sFocus.SetActive(true);
    }

    public void HideFocusEffect()
    {
        sFocus.SetActive(false);
    }

    private void OnClickItem()
    {
        // While the focus overlay is visible, clicks are ignored and no message is sent.
        if (!sFocus.activeInHierarchy)
        {
            MessageDispatcher.SendMessage(this, "OnHangarItemChanged", this, 0);
        }
    }

    #region Private
    private void LoadData()
    {
        rank = CacheGame.GetSpaceShipRank(aircraftType); 
        switch (aircraftType)
        {
            case AircraftTypeEnum.BataFD:
                break;
            case AircraftTypeEnum.SkyWraith:
                break;
            case AircraftTypeEnum.FuryOfAres:
                break;
            case AircraftTypeEnum.CandyPine:
                break;
            case AircraftTypeEnum.RadiantStar:
                break;
            case AircraftTypeEnum.MacBird:
                break;
            case AircraftTypeEnum.TwilightX:
                break;
            default:
                break;
        }
    }

    protected override void UpdateRankUI()
    {
        // The icon name uses the numeric enum values while the badge uses the rank's name; type
        // value 3 at rank value 2 gives "aircraft3_e2_idle_0", and a rank named A gives
        // "hangar_rank_A".
        sIcon.spriteName = "aircraft" + (int)aircraftType + "_e" + (int)rank + "_idle_0";
        sRank.spriteName = "hangar_rank_" + rank;

        Vector3 originScale = sIcon.transform.localScale;
        sIcon.MakePixelPerfect(); // sua lai kich co tam cho nam gon trong khung
        sIcon.transform.localScale = originScale;// set lai kich co tam => phong to icon
        sRank.MakePixelPerfect();
    }
    #endregion
}
