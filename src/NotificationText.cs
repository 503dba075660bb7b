/*
 * Shows a short-lived notice. It picks one of two background sprites by success, sets the label
 * text, and destroys its own GameObject after the delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationText : MonoBehaviour
{
    public UILabel lNotifiButton;
    public UISprite sBgNotifiButton;
    public TweenPosition tweenPosition;
    private Transform tran_Cache;
    private float fRunHide;

    public NotificationText()
    {
    }

    public void ShowTextNotifiClickButton(string textNotifi, bool clickSuccess, float timeShow = 1.31f)
    {
        if (clickSuccess)
        {
            this.sBgNotifiButton.spriteName = "titler_BG_glow4";
        }
        else
        {
            this.sBgNotifiButton.spriteName = "titler_BG_glow5";
        }
        this.lNotifiButton.text = string.Empty + textNotifi;
        // Started by name so the coroutine gets timeShow as its argument. WaitForSecondsRealtime
        // counts unscaled time, so the delay still ends while Time.timeScale is zero.
        base.StartCoroutine("WaitForDestroy", timeShow);
    }

    private IEnumerator WaitForDestroy(float timeShow)
    {
        yield return new WaitForSecondsRealtime(timeShow);
        UnityEngine.Object.Destroy(base.gameObject);
    }

    /// <summary>
    /// Disabling the object stops the pending wait, so a disabled notice is not destroyed by this
    /// timer.
    /// </summary>
    private void OnDisable()
    {
        base.StopAllCoroutines();
    }
}
