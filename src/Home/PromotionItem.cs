using System;

/// <summary>
/// One item of a promotion: which item and how many.
/// </summary>
[Serializable]
public class PromotionItem
{
    public int itemIndex;
    public int volume;
}
