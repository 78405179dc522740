// Stands in for NGUI's UITexture: an image drawn with its own material.
using UnityEngine;

public class UITexture : UIWidget
{
    public Material material = new Material();
}
