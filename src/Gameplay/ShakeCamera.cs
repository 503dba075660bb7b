/*
 * Jitters the camera's local position by up to strength on x and y each frame for duration seconds
 * of unscaled time, then restores it; a new shake cancels a running one.
 */
using System.Collections;
using SkyGameKit;
using UnityEngine;

/// <summary>
/// Shakes the camera it sits on for a moment, then puts it back.
/// </summary>
public class ShakeCamera : Singleton<ShakeCamera>
{
    public float duration = 0.3f;
    public float strength = 0.1f;

    private Coroutine shaking;
    private Vector3 origin;

    public void DoShake()
    {
        if (shaking != null)
        {
            StopCoroutine(shaking);
            // Restoring first keeps the new shake from saving a shaken position as its origin.
            transform.localPosition = origin;
        }
        shaking = StartCoroutine(Shake());
    }

    private IEnumerator Shake()
    {
        origin = transform.localPosition;
        for (float t = 0f; t < duration; t += Time.unscaledDeltaTime)
        {
            transform.localPosition = origin + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0f);
            yield return null;
        }
        transform.localPosition = origin;
        shaking = null;
    }
}
