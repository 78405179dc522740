// Stands in for NGUI's UIPanel: draw order, clipping and alpha of the widgets under it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    public Vector4 clipRange;
    public float alpha = 1;
}
