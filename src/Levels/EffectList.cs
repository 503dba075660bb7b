using SkyGameKit;
using UnityEngine;

/// <summary>
/// Shared effect settings of a scene.
/// </summary>
public partial class EffectList : Singleton<EffectList>
{
    /// <summary>The tint of a button that can no longer be used.</summary>
    public Color colorHideButton = Color.gray;
}
