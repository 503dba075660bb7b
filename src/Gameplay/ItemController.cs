using UnityEngine;

/// <summary>
/// An item dropped in a level; typeItem names what it gives. It falls until the ship picks it up
/// or it leaves the screen; Despawn takes it out of play.
/// </summary>
public class ItemController : MonoBehaviour
{
    public string typeItem;
    public float speed = 2f;

    void Update()
    {
        transform.position += Vector3.down * speed * Time.deltaTime;
        if (transform.position.y < MainScene.Instance.posAnchorBottom.localPosition.y)
        {
            Despawn();
        }
    }

    public void Despawn()
    {
        gameObject.SetActive(false);
    }
}
