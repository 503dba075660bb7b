/*
 * Shows a reward message that drifts upward, then fades out and destroys itself. Enabling starts a
 * timer coroutine. After timeToShowDialog, the fade coroutine slows the drift and lowers alpha in
 * steps until it reaches zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogController : MonoBehaviour
{
    [SerializeField]
    private Image image;

    [SerializeField]
    private Text text;

    [SerializeField]
    private float timeToShowDialog = 0.5f; 
    [SerializeField]
    private float timeToStartTransparent = 0.05f;

    [SerializeField]
    private float speed = 2;

    [SerializeField]
    private float speedTransparent = 0.1f;

    private RectTransform thisRect;

    private void OnEnable()
    {
        StartCoroutine(CoroutineDestroyThis());
        thisRect = GetComponent<RectTransform>();
    }

    private void Update()
    {
        // speed is in local units per second; the fade coroutine lowers it to 0.3 so the message
        // drifts more slowly while fading.
        thisRect.Translate(Vector3.up * Time.deltaTime * speed);
    }

    IEnumerator CoroutineDestroyThis()
    {
        yield return new WaitForSeconds(timeToShowDialog);
        StartCoroutine(CoroutineTransparent());
    }

    IEnumerator CoroutineTransparent()
    {
        speed = 0.3f;

        // With the defaults, alpha falls by 0.1 every 0.05 s, so a fully opaque image takes about
        // ten steps, roughly half a second. A step that overshoots below zero is clamped to 0 so
        // the loop ends, and the text follows the image's alpha.
        while (image.color.a > 0)
        {
            yield return new WaitForSeconds(timeToStartTransparent);
            image.color = new Color(image.color.r, image.color.g, image.color.b, image.color.a - speedTransparent);
            text.color = new Color(text.color.r, text.color.g, text.color.b, text.color.a - speedTransparent);
            if(image.color.a < 0)
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
                text.color = new Color(text.color.r, text.color.g, text.color.b, 0);
            }

        }
        Destroy(gameObject);
    }

    public void SetText(string reward)
    {
        text.text = string.Format("Congratulation! You just received {0}", reward);
    }

}
