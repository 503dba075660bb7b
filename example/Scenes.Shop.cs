using EasyMobile;
using UnityEngine;

/// <summary>
/// The shop's part of the scenes: the store and the purchase handler kept across scenes, and the
/// shop and pack popups of Home.
/// </summary>
public static partial class Scenes
{
    /// <summary>EasyMobile's runtime object (it starts the store) and the purchase handler.</summary>
    static void BuildStore()
    {
        Add<EM_Manager>(Root("EasyMobile"));
        Add<IAPCallbackManager>(Root("IAPCallbackManager"));
    }
}
