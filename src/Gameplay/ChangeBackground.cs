using DG.Tweening;
using SkyGameKit;

/// <summary>
/// The scrolling background and its decor: their speeds, and the speeds they take once the ship
/// is ready.
/// </summary>
public class ChangeBackground : Singleton<ChangeBackground>
{
    public float speedBgReady = 1f;
    public float speedDecorReady = 2f;
    public float speedBg = 4f;
    public float speedDecor = 6f;

    /// <summary>Brings both speeds to the given values over the time.</summary>
    public void SetSpeedMoveBackGround(float bg, float decor, float time)
    {
        DOTween.To(() => speedBg, x => speedBg = x, bg, time);
        DOTween.To(() => speedDecor, x => speedDecor = x, decor, time);
    }
}
