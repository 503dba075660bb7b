using System.Collections.Generic;
using JsonFx.Json;
using Mp.Pvp;

/// <summary>
/// One mail of the mailbox, as the game server sends it. action: -1 nothing, 1 open the url (its
/// rewards come when the game resumes), 2 go to the shop, 3 claim, 4 claimed. eventTime is in
/// milliseconds since 1970.
/// </summary>
public class FalconMail
{
    public string id;
    /// <summary>The sender; null or with an empty code for a system mail.</summary>
    public Player player;
    public double eventTime;
    public int action;
    public int hasConfirm;
    public int hasClaimed;
    public List<ItemVolumeFalconMail> items;
    public string message;
    public string url;
}

/// <summary>
/// One reward of a mail: the item key and its amount (for an aircraft or wingman, its index from 0).
/// The keys are the same numbers as ConstantsItem.
/// </summary>
public class ItemVolumeFalconMail
{
    public const int TYPE_COIN = 1;
    public const int TYPE_GEM = 2;
    public const int TYPE_POWER_UP = 3;
    public const int TYPE_NUKE = 4;
    public const int TYPE_LIFE = 5;
    public const int TYPE_AIRCRAFT = 6;
    public const int TYPE_WINGMAN = 7;
    public const int ITEM_CARD_PLANE_GENERAL = 10;
    public const int ITEM_CARD_PLANE_1 = 11;
    public const int ITEM_CARD_PLANE_2 = 12;
    public const int ITEM_CARD_PLANE_3 = 13;
    public const int ITEM_CARD_PLANE_4 = 14;
    public const int ITEM_CARD_PLANE_5 = 15;
    public const int ITEM_CARD_WINGMAN_GENERAL = 20;
    public const int ITEM_CARD_WINGMAN_1 = 21;
    public const int ITEM_CARD_WINGMAN_2 = 22;
    public const int ITEM_CARD_WINGMAN_3 = 23;
    public const int ITEM_CARD_WINGMAN_4 = 24;
    public const int ITEM_CARD_WINGMAN_5 = 25;
    public const int ITEM_VIP_POINT = 30;
    public const int ITEM_Ticket = 31;
    public const int ITEM_PREMIUM_PACK = 32;

    public int key;
    public int value;
}

/// <summary>The item keys of mail rewards, the same numbers as ItemVolumeFalconMail's.</summary>
public enum ConstantsItem
{
    GIFT_COIN_KEY = ItemVolumeFalconMail.TYPE_COIN,
    GEM_KEY = ItemVolumeFalconMail.TYPE_GEM,
    POWER_UP_DAMAGE_KEY = ItemVolumeFalconMail.TYPE_POWER_UP,
    POWER_UP_PRODUCE_KEY = ItemVolumeFalconMail.TYPE_NUKE,
    GIFT_LIFE_KEY = ItemVolumeFalconMail.TYPE_LIFE,
    PLANE_KEY = ItemVolumeFalconMail.TYPE_AIRCRAFT,
    DRONE_KEY = ItemVolumeFalconMail.TYPE_WINGMAN,
    EQUIPMENT_KEY = 8,
    CARD_A0 = ItemVolumeFalconMail.ITEM_CARD_PLANE_GENERAL,
    CARD_A1 = ItemVolumeFalconMail.ITEM_CARD_PLANE_1,
    CARD_A2 = ItemVolumeFalconMail.ITEM_CARD_PLANE_2,
    CARD_A3 = ItemVolumeFalconMail.ITEM_CARD_PLANE_3,
    CARD_A4 = ItemVolumeFalconMail.ITEM_CARD_PLANE_4,
    CARD_A5 = ItemVolumeFalconMail.ITEM_CARD_PLANE_5,
    CARD_D0 = ItemVolumeFalconMail.ITEM_CARD_WINGMAN_GENERAL,
    CARD_D1 = ItemVolumeFalconMail.ITEM_CARD_WINGMAN_1,
    CARD_D2 = ItemVolumeFalconMail.ITEM_CARD_WINGMAN_2,
    CARD_D3 = ItemVolumeFalconMail.ITEM_CARD_WINGMAN_3,
    CARD_D4 = ItemVolumeFalconMail.ITEM_CARD_WINGMAN_4,
    CARD_D5 = ItemVolumeFalconMail.ITEM_CARD_WINGMAN_5,
    VIP_POINT_KEY = ItemVolumeFalconMail.ITEM_VIP_POINT,
    TICKET_KEY = ItemVolumeFalconMail.ITEM_Ticket,
    ID_PREMIUM_PACK_ITEM = ItemVolumeFalconMail.ITEM_PREMIUM_PACK
}

/// <summary>The mailbox as the game server sends it: {"data": [mails]}.</summary>
public class DataJsonMail
{
    public List<FalconMail> data = new List<FalconMail>();

    public static DataJsonMail ToJsonObject(string json)
    {
        if (string.IsNullOrEmpty(json))
        {
            return new DataJsonMail();
        }
        return JsonReader.Deserialize<DataJsonMail>(json);
    }

    public string ToJson()
    {
        return JsonWriter.Serialize(this);
    }
}
