/// <summary>
/// Daily bonuses of the player's VIP level; all zero below VIP.
/// </summary>
public static class VipBonusValue
{
    public static int itemLife;
    public static int itemPowerUp;
    public static int ticketLuckyWheel;
}
