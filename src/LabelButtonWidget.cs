/*
 * A button with a text label and a foreground sprite. The label can be set directly or from a
 * string id, and setting the click handler replaces the earlier one.
 */
using UnityEngine;

public class LabelButtonWidget : MonoBehaviour
{
    public UILabel label;
    public UISprite imgFG;

    public void SetDelegate(UIEventListener.VoidDelegate del)
    {
        UIEventListener.Get(gameObject).onClick = del;
    }

    public void SetLabel(string text)
    {
        label.text = text;
    }

    public void SetLabel(int id)
    {
        label.text = i18n.GetString(id);
    }

    public void SetFGImg(string spriteName)
    {
        imgFG.spriteName = spriteName;
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
