/*
 * Init destroys any old dots and builds count new ones centred on the widget. SetIndex lights one
 * dot, and an index outside the range lights none.
 */
using System.Collections.Generic;
using UnityEngine;

// A row of page dots; the current page's dot is lit.
public class ItemIndexWidget : MonoBehaviour
{
    public const string SPRITE_ON = "index_on";
    public const string SPRITE_OFF = "index_off";

    private List<UISprite> dots = new List<UISprite>();

    public void Init(int count, int spacing, int y)
    {
        foreach (UISprite dot in dots)
        {
            // Old dots go before new ones are made, so Init can be called again with a new count.
            Destroy(dot.gameObject);
        }
        dots.Clear();
        for (int i = 0; i < count; i++)
        {
            GameObject go = new GameObject("dot" + i);
            go.transform.parent = transform;
            // The dots are centred: with 3 dots and spacing 20, x is -20, 0 and 20.
            go.transform.localPosition = new Vector3((i - (count - 1) / 2f) * spacing, y, 0);
            UISprite dot = go.AddComponent<UISprite>();
            dot.spriteName = SPRITE_OFF;
            dots.Add(dot);
        }
    }

    public void SetIndex(int index)
    {
        for (int i = 0; i < dots.Count; i++)
        {
            dots[i].spriteName = i == index ? SPRITE_ON : SPRITE_OFF;
        }
    }
}
