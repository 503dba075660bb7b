using SkyGameKit;

/// <summary>
/// Values bought in the shop that a level uses: how long a super weapon item lasts.
/// </summary>
public class GetDataShopToMain : Singleton<GetDataShopToMain>
{
    public float superWeaponDuration = 10f;
}
