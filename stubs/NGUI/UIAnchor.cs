// Stands in for NGUI's UIAnchor: a pixel offset from the screen edge it sticks to.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Vector2 pixelOffset;
}
