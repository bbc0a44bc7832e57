using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes its object (the player camera) for shakeDuration seconds, then puts it back where it was.
/// </summary>
public class ShakeCamera : MonoBehaviour
{
    public float shakeDuration = 0.3f;
    public float shakeAmount = 0.1f;

    /// <summary>true while a shake is in progress; DoShake does nothing meanwhile.</summary>
    public bool isShakeRunning;

    Vector3 originalPosition;

    public void DoShake()
    {
        if (isShakeRunning)
        {
            return;
        }
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {
        isShakeRunning = true;
        originalPosition = transform.localPosition;
        float elapsed = 0f;
        while (elapsed < shakeDuration)
        {
            transform.localPosition = originalPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount),
                Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount));
            elapsed += Time.deltaTime;
            yield return null;
        }
        transform.localPosition = originalPosition;
        isShakeRunning = false;
    }

    /// <summary>
    /// Disabling the object stops the coroutine, so the position and flag are restored here;
    /// otherwise the camera would stay offset and never shake again.
    /// </summary>
    void OnDisable()
    {
        if (isShakeRunning)
        {
            transform.localPosition = originalPosition;
            isShakeRunning = false;
        }
    }
}
