using UnityEngine;

/// <summary>
/// Small helpers for the hangar's prefabs.
/// </summary>
public static class ZaltebexUtils
{
    /// <summary>
    /// The first descendant of parent with the given name, searched depth first; null when none.
    /// </summary>
    public static Transform FindChild(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindChild(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
