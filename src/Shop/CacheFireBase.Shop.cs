/// <summary>
/// Remote-config value of the shop: 1 sells gold for money, any other value sells it for gems.
/// </summary>
public static partial class CacheFireBase
{
    public static int GetTypeBuyGold = 1;
}
