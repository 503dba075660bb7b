using SkyGameKit;

/// <summary>
/// The bar at the top of a level: the coins earned in it, which go to the saved total.
/// </summary>
public partial class PanelUITop : Singleton<PanelUITop>
{
    public UILabel lCoin;
    public int curCoin;

    public void SetTextCoin(int add)
    {
        curCoin += add;
        CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + add);
        lCoin.text = curCoin.ToString();
    }
}
