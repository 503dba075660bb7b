/*
 * Shop tooltip that moves to a given local position with given text and hides itself on the next
 * left mouse press.
 */
using UnityEngine;
using I2.Loc;
using SkyGameKit;

public class ToolTipShop : MonoBehaviour
{
    public UILabel lToolTip;
    Transform trans_cache;

    void Awake()
    {
        trans_cache = transform;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            gameObject.SetActive(false);
        }
    }

    public void ChangeToolTipOpen(Vector3 position, string keyLocalization)
    {
        trans_cache.localPosition = position;
        lToolTip.text = keyLocalization;
    }
}
