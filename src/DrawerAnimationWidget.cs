/*
 * In and Out each start a linear 0.2-second slide from the anchor's current offset to a target.
 * Update advances the slide each frame and stops it on arrival.
 */
using UnityEngine;

// Slides the UIAnchor beside it between its out offset and its in offset; it starts where the prefab places it.
public class DrawerAnimationWidget : MonoBehaviour
{
    private const float DURATION = 0.2f;

    public Vector2 positionOffSetIn, positionOffSetOut;

    private UIAnchor anchor;
    private Vector2 from, to;
    /// <summary>
    /// A negative value means idle; SlideTo sets it to 0 and Update resets it to -1 on arrival.
    /// </summary>
    private float elapsed = -1;

    void Awake()
    {
        anchor = GetComponent<UIAnchor>();
    }

    public void In()
    {
        SlideTo(positionOffSetIn);
    }

    public void Out()
    {
        SlideTo(positionOffSetOut);
    }

    private void SlideTo(Vector2 target)
    {
        from = anchor.pixelOffset;
        to = target;
        elapsed = 0;
    }

    void Update()
    {
        if (elapsed < 0)
        {
            return;
        }
        elapsed += Time.deltaTime;
        if (elapsed >= DURATION)
        {
            anchor.pixelOffset = to;
            elapsed = -1;
        }
        else
        {
            // This is the fraction of the slide done: 0.1 s elapsed gives 0.5, halfway from from
            // to to.
            float k = elapsed / DURATION;
            anchor.pixelOffset = new Vector2(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k);
        }
    }
}
