/// <summary>
/// Daily bonuses of the player's VIP level; all zero below VIP.
/// </summary>
public static class VipBonusValue
{
    public static int itemLife;
    public static int itemPowerUp;
    public static int ticketLuckyWheel;

    /// <summary>
    /// From VIP level 1 one of each a day (popup_vip_1_life_per_day, popup_vip_1_power_up_per_day,
    /// popup_vip_1_spin_per_day); none below.
    /// </summary>
    public static void SetVipLevel(int vip)
    {
        itemLife = itemPowerUp = ticketLuckyWheel = vip >= 1 ? 1 : 0;
    }
}
