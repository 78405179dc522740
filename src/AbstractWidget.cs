/*
 * MonoBehaviour base with empty virtual Start, OutView and InView hooks for subclasses to
 * override.
 */
using UnityEngine;

public class AbstractWidget : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void OutView()
    {
    }

    public virtual void InView()
    {
    }
}
