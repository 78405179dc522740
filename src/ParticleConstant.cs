/*
 * Spawns the item-light particle prefab as a child of parent at the widget's local position, which
 * lines up when the widget shares that parent.
 */
using UnityEngine;

public class ParticleConstant
{
    public static void ShowEffectItemLight(GameObject parent, UIWidget widget)
    {
        GameObject effect = (GameObject)Object.Instantiate(Resources.Load("Prefab/Particle/EffectItemLight"));
        effect.transform.parent = parent.transform;
        effect.transform.localPosition = widget.transform.localPosition;
        effect.transform.localScale = Vector3.one;
    }
}
