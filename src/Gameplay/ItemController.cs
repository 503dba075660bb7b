using UnityEngine;

/// <summary>
/// An item dropped in a level; typeItem names what it gives. Despawn takes it out of play.
/// </summary>
public class ItemController : MonoBehaviour
{
    public string typeItem;

    public void Despawn()
    {
        gameObject.SetActive(false);
    }
}
