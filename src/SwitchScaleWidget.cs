/*
 * Shrinks the object's scale linearly to zero over 0.2 seconds once Out is called, starting from
 * the scale it had then.
 */
using UnityEngine;

public class SwitchScaleWidget : MonoBehaviour
{
    private const float DURATION = 0.2f;

    public bool scaleAble = true;

    private Vector3 scaleFrom;
    /// <summary>
    /// -1 means idle: Update does nothing until Out sets this to 0.
    /// </summary>
    private float elapsed = -1;

    public void Out()
    {
        if (!scaleAble)
        {
            return;
        }
        scaleFrom = transform.localScale;
        elapsed = 0;
    }

    void Update()
    {
        if (elapsed < 0)
        {
            return;
        }
        elapsed += Time.deltaTime;
        // At 0.1 s elapsed, rest is 0.5, so the scale is half the start.
        float rest = 1 - elapsed / DURATION;
        if (rest <= 0)
        {
            rest = 0;
            elapsed = -1;
        }
        transform.localScale = scaleFrom * rest;
    }
}
