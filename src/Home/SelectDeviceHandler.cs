using UnityEngine;

/// <summary>
/// Shared parts of the aircraft and wingman pickers.
/// </summary>
public class SelectDeviceHandler : MonoBehaviour
{
    public enum OpenSelectFromType { FromHome, FromSelectLevel }
}
