/*
 * Shows the player's earned stars against the stars needed to unlock the next block of levels for
 * the current campaign difficulty. Awake registers the static instance and counts earned stars
 * once per difficulty. UpdateUnlockStarsUI then picks the total for the selected difficulty, looks
 * up the requirement in unlockStarsList and colors the total red or green. The public refresh
 * methods only repeat that UI step, so they reuse the totals counted in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class MSLManager : MonoBehaviour
{
    static MSLManager instance;

    #region Members
    int totalNormalStars;
    int totalHardStars;
    int totalHellStars;

    /// <summary>
    /// One requirement per block of seven levels, indexed from zero and set in the inspector.
    /// </summary>
    [SerializeField] List<int> unlockStarsList;

    [SerializeField] PopupUnlockLevel popupUnlockLevel;
    #endregion

    #region Label Unlock stars
    [SerializeField] UILabel lTotalStars;
    int totalStars;

    [SerializeField] UILabel lUnlockStars;
    int unlockStars;
    #endregion

    #region Getter
    public static MSLManager Instance { get { return instance; } }
    public List<int> UnlockStarsList { get { return unlockStarsList; } }
    public PopupUnlockLevel PopupUnlockLevel { get { return popupUnlockLevel; } }
    public int TotalStars { get { return totalStars; } }
    public int UnlockStars { get { return unlockStars; } }
    #endregion

    #region MonoBehaviour
    private void Awake()
    {
        instance = this;
        // Each level has three star slots and a slot counts when GetNumStarLevel returns 1, so a
        // difficulty with max level 4 can add up to 12.
        for (int i = 1; i <= CacheGame.GetMaxLevel("Normal"); i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                if (CacheGame.GetNumStarLevel(i, j, "Normal") == 1)
                {
                    totalNormalStars += 1;
                }
            }
        }

        for (int i = 1; i <= CacheGame.GetMaxLevel("Hard"); i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                if (CacheGame.GetNumStarLevel(i, j, "Hard") == 1)
                {
                    totalHardStars += 1;
                }
            }
        }

        for (int i = 1; i <= CacheGame.GetMaxLevel("Hell"); i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                if (CacheGame.GetNumStarLevel(i, j, "Hell") == 1)
                {
                    totalHellStars += 1;
                }
            }
        }

        UpdateUnlockStarsUI();
    }
    #endregion

    void UpdateUnlockStarsUI()
    {
        // If the difficulty string matches none of the three, totalStars keeps its previous value.
        if (CacheGame.GetDifficultCampaign() == "Normal")
        {
            totalStars = totalNormalStars;
        }
        else if (CacheGame.GetDifficultCampaign() == "Hard")
        {
            totalStars = totalHardStars;
        }
        else if (CacheGame.GetDifficultCampaign() == "Hell")
        {
            totalStars = totalHellStars;
        }

        int maxLevel = CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign());

        // When the max level ends a block of seven and is already unlocked, the next block's
        // requirement is used if the list has one, otherwise the last block's; for max level 14
        // the index is 2 when the list has at least three entries, else 1.
        if (maxLevel % 7 == 0 && ZaltebexCacheGame.IsAlreadyUnlockLevel(maxLevel, CacheGame.GetDifficultCampaign()))
        {
            // if user passed level 35 (for example) then index = 35/7 = 5. Trong khi muon lay phan tu cua list thi phan tu = 4
            if (CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign()) / 7 < unlockStarsList.Count)
            {
                unlockStars = unlockStarsList[CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign()) / 7];
            }
            else
            {
                unlockStars = unlockStarsList[CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign()) / 7 - 1];
            }
        }
        else
        {
            // Otherwise the current block is used: max level 10 gives ceil(10 / 7) - 1 = 1.
            unlockStars = unlockStarsList[Mathf.CeilToInt(CacheGame.GetMaxLevel(CacheGame.GetDifficultCampaign()) / 7.0f) - 1];
        }

        lTotalStars.text = totalStars + string.Empty;
        lUnlockStars.text = "/" + unlockStars;

        // Red means fewer stars than required; an equal count already shows green.
        if (totalStars < unlockStars)
        {
            lTotalStars.color = Color.red;
        }
        else
        {
            lTotalStars.color = Color.green;
        }
    }

    public void OnChangeDifficultMode()
    {
        UpdateUnlockStarsUI();
    }

    public void ShowUnlockLevelEffect()
    {
        UpdateUnlockStarsUI();
    }
}
