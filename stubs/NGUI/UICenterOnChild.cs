// Stands in for NGUI's UICenterOnChild: scrolls the grid's panel so that one child is in the middle.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public Transform closestObj;

    public void Recenter()
    {
        Transform panel = transform.parent;
        float x = transform.localPosition.x + closestObj.localPosition.x;
        panel.localPosition = new Vector3(-x, panel.localPosition.y, panel.localPosition.z);
        UIPanel clip = panel.GetComponent<UIPanel>();
        clip.clipRange = new Vector4(x, clip.clipRange.y, clip.clipRange.z, clip.clipRange.w);
    }
}
