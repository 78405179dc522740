/*
 * Gives the object's local position as a property for callers to read and move.
 */
using UnityEngine;

public class SwitchWidget : MonoBehaviour
{
    public Vector3 Pos
    {
        get { return transform.localPosition; }
        set { transform.localPosition = value; }
    }
}
