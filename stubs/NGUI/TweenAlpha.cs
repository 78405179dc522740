// Stands in for NGUI's TweenAlpha: fades the object's widget or panel.
public class TweenAlpha : UITweener
{
    public float from = 1, to = 1;

    protected override void Apply(float f)
    {
        float a = from + (to - from) * f;
        UIWidget widget = GetComponent<UIWidget>();
        if (widget != null)
            widget.alpha = a;
        else
            GetComponent<UIPanel>().alpha = a;
    }
}
