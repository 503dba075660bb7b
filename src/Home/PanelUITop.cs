using SkyGameKit;

/// <summary>
/// The bar at the top of a level: the coins earned in it, which go to the saved total, and the
/// lives left; both show from the level's start.
/// </summary>
public class PanelUITop : Singleton<PanelUITop>
{
    void Start()
    {
        lCoin.text = curCoin.ToString();
        lLife.text = curLife.ToString();
    }

    public UILabel lCoin;
    public int curCoin;

    public void SetTextCoin(int add)
    {
        curCoin += add;
        CacheGame.SetTotalCoin(CacheGame.GetTotalCoin() + add);
        lCoin.text = curCoin.ToString();
    }

    // The lives left in the level.
    public UILabel lLife;
    public int curLife = 3;

    public void SetTextLife(int add)
    {
        curLife += add;
        lLife.text = curLife.ToString();
    }

    // The gems and the score earned in the level.
    public int curGem;
    public int curScore;
}
