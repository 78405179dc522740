using System.Collections.Generic;
using UnityEngine;

public class AbstractController : MonoBehaviour
{
    private static List<AbstractController> views = new List<AbstractController>();

    private static AbstractController Top()
    {
        for (int i = views.Count - 1; i >= 0; i--)
        {
            if (views[i] == null)
            {
                views.RemoveAt(i);
            }
        }
        return views.Count > 0 ? views[views.Count - 1] : null;
    }

    public void PushView(AbstractController view)
    {
        views.Remove(view);
        views.Add(view);
    }

    public void PopView()
    {
        AbstractController top = Top();
        if (top != null)
        {
            top.Remove();
        }
    }

    // The entry leaves the stack in OnDestroy, at the end of the frame, so that one Escape press
    // reaches only the view that was on top when it came.
    public void Remove()
    {
        Destroy(gameObject);
    }

    // Keeps the view through a level load; only a root object can be kept, so it leaves its panel.
    public void Retain()
    {
        transform.parent = null;
        DontDestroyOnLoad(gameObject);
    }

    protected virtual void OnDestroy()
    {
        views.Remove(this);
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && Top() == this)
        {
            Back(null);
        }
    }

    public virtual void Back(GameObject button)
    {
        Remove();
    }

    public void DisableLevelView()
    {
        if (CommonController.instance)
        {
            CommonController.instance.DisableLevelView();
        }
    }

    public void EnableLevelView()
    {
        if (CommonController.instance)
        {
            CommonController.instance.EnableLevelView();
        }
    }

    public void DisableCarView()
    {
        if (CommonController.instance)
        {
            CommonController.instance.DisableCarView();
        }
    }

    public void EnableCarView()
    {
        if (CommonController.instance)
        {
            CommonController.instance.EnableCarView();
        }
    }
}
