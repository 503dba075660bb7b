/// <summary>
/// The lives left in the level.
/// </summary>
public partial class PanelUITop
{
    public UILabel lLife;
    public int curLife = 3;

    public void SetTextLife(int add)
    {
        curLife += add;
        lLife.text = curLife.ToString();
    }
}
