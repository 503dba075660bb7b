using UnityEngine;

/// <summary>
/// The shop's upgrade panel.
/// </summary>
public class ItemUpgradeManager : MonoBehaviour
{
    public void ShowStartInfo()
    {
    }
}
