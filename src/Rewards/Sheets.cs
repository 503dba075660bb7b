using System.Collections.Generic;

/// <summary>One lucky-wheel slot, keyed "Slot1".."SlotN": its draw rate, gift name and amount.</summary>
public class LuckyWheelConfig
{
    public float rate;
    public string nameItem;
    public int numItem;

    static Dictionary<string, LuckyWheelConfig> dictionary;
    public static Dictionary<string, LuckyWheelConfig> GetDictionary()
    {
        if (dictionary == null) dictionary = SheetData.Load<string, LuckyWheelConfig>("LuckyWheelConfig");
        return dictionary;
    }
    public static LuckyWheelConfig Get(string key) { return GetDictionary()[key]; }
}

/// <summary>One halloween exchange, keyed 1..N: the gift, how often it can be taken and its candy price.</summary>
public class HalloweenExchangeSheet
{
    public string name;
    public int amount;
    public int quantity;
    public int requirement;

    static Dictionary<int, HalloweenExchangeSheet> dictionary;
    public static Dictionary<int, HalloweenExchangeSheet> GetDictionary()
    {
        if (dictionary == null) dictionary = SheetData.Load<int, HalloweenExchangeSheet>("HalloweenExchangeSheet");
        return dictionary;
    }
    public static HalloweenExchangeSheet Get(int key) { return GetDictionary()[key]; }
}

/// <summary>One halloween milestone, keyed 1..N: the gift and the candy gathered in all that it needs.</summary>
public class HalloweenAccumulatedSheet
{
    public string name;
    public int amount;
    public int requirement;

    static Dictionary<int, HalloweenAccumulatedSheet> dictionary;
    public static Dictionary<int, HalloweenAccumulatedSheet> GetDictionary()
    {
        if (dictionary == null) dictionary = SheetData.Load<int, HalloweenAccumulatedSheet>("HalloweenAccumulatedSheet");
        return dictionary;
    }
    public static HalloweenAccumulatedSheet Get(int key) { return GetDictionary()[key]; }
}
