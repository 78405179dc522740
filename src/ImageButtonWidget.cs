/*
 * Sets the click handler on its own object, replacing any earlier handler, and shows or hides that
 * object.
 */
using UnityEngine;

public class ImageButtonWidget : MonoBehaviour
{
    public void SetDelegate(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(gameObject).onClick = del;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
