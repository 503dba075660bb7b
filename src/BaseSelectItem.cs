/*
 * Holds the rank, display state and price kind shared by selectable hangar items, and has
 * subclasses redraw when the rank changes.
 */
using UnityEngine;

public abstract class BaseSelectItem : MonoBehaviour {

    public enum ItemStage
    {
        Normal,
        Locked,
        Selected,
        LockedAndSelected
    }

    public enum PriceType
    {
        None,
        Gold,
        Purchase,
    }


    #region Protected member
    protected Rank rank;
    protected ItemStage stage;

    /// <summary>
    /// Set in the inspector and only read back through TypeOfPrice.
    /// </summary>
    [SerializeField] protected PriceType typeOfPrice;
    #endregion

    #region Publuc member
    public Rank Rank
    {
        get {
            return rank;
        }

    }

    public ItemStage Stage
    {
        get
        {
            return stage;
        }

    }

    public PriceType TypeOfPrice {
        get
        {
            return typeOfPrice ;
        }
    }
    #endregion

    #region Public method
    /// <summary>
    /// Stores the new rank before calling UpdateRankUI, so the subclass draws from the updated
    /// value.
    /// </summary>
    public void SetRank(Rank rank)
    {
        this.rank = rank;
        UpdateRankUI();
       
    }


    #endregion

    #region Protected method
    protected abstract void UpdateRankUI();

    #endregion
}
