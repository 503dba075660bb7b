using System.Globalization;

/// <summary>
/// The server's VIP-pack sale flag and the number format of prices and rewards.
/// </summary>
public static partial class GameContext
{
    /// <summary>True while the server runs the bigger VIP-pack sale.</summary>
    public static bool serverSaleVipPack;

    /// <summary>The number with its thousands grouped by dots, as in "12.000".</summary>
    public static string FormatNumber(int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture).Replace(",", ".");
    }
}
