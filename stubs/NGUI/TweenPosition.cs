// Stands in for NGUI's TweenPosition: moves the object between two local positions.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from, to;

    protected override void Apply(float f)
    {
        transform.localPosition = from + (to - from) * f;
    }
}
