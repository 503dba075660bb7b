using DG.Tweening;

namespace SkyGameKit
{
    public static class DOTweenLabelExtension
    {
        /// <summary>Counts the label's number from one value to another over the duration.</summary>
        public static Tweener DOUILabelInt(this UILabel label, int from, int to, float duration)
        {
            label.text = from.ToString();
            return DOTween.To(() => from, x => label.text = x.ToString(), to, duration);
        }
    }
}
