/// <summary>
/// The gems and the score earned in the level.
/// </summary>
public partial class PanelUITop
{
    public int curGem;
    public int curScore;
}
