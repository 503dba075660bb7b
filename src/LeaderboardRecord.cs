/*
 * Holds only inspector-assigned references to the labels and sprites that make up one leaderboard
 * row, with no behaviour of its own.
 */
using DorleNoGame.Tools;
using UnityEngine;

public class LeaderboardRecord : MonoBehaviour
{
    [SerializeField]
    private UILabel lOrdinalNumber;
    [SerializeField]
    private UILabel lName;
    [SerializeField]
    private UILabel lRankNumber;
    [SerializeField]
    private UILabel lWinRate;
    [SerializeField]
    private UILabel lRankTitle;
    /// <summary>
    /// UI2DSprite draws a Unity Sprite asset, while the UISprite fields pick sprites by atlas name.
    /// </summary>
    [SerializeField]
    private UI2DSprite sAvatar;
    [SerializeField]
    private UISprite sBigFrame;
    [SerializeField]
    private UISprite sSmallFrame;
    [SerializeField]
    private UISprite sBackground;
}
