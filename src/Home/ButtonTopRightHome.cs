using UnityEngine;

/// <summary>
/// A button of the home screen's top-right column; canShow says whether it may show.
/// </summary>
public class ButtonTopRightHome : MonoBehaviour
{
    public bool canShow;
}
