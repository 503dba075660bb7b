using SkyGameKit;
using UnityEngine;

/// <summary>
/// Co-op mode on the home screen: holds the co-op popup that the extra-modes menu opens.
/// </summary>
public class CoOpModeManager : Singleton<CoOpModeManager>
{
    public GameObject coopPopupObj;
}
