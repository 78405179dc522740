// Stands in for NGUI's UITweener: plays a change over its duration, eased by its method.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseOut
    }

    public Method method = Method.Linear;
    public float duration = 1;
    float elapsed;

    public void Reset()
    {
        elapsed = 0;
        Apply(0);
    }

    void Update()
    {
        // NGUI's tweens ignore the time scale by default
        elapsed += PlayerLoop.Frame;
        float f = duration > 0 ? System.Math.Min(1, elapsed / duration) : 1;
        if (method == Method.EaseOut)
            f = 1 - (1 - f) * (1 - f);
        Apply(f);
    }

    protected abstract void Apply(float f);
}
