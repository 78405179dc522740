/*
 * Puts a label with the message under the given parent, or under the object tagged PanelRoot,
 * shows it for 1.5 s, fades it over 0.5 s and then destroys it, about 2 s in all.
 */
using UnityEngine;

// A short message under a panel that fades out and goes.
public class ToastWidget : MonoBehaviour
{
    private const float SHOW = 1.5f;
    private const float FADE = 0.5f;

    public static void Toast(string msg)
    {
        Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
    }

    public static void Toast(GameObject parent, string msg)
    {
        GameObject go = new GameObject("Toast");
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.AddComponent<UILabel>().text = msg;
        go.AddComponent<ToastWidget>();
    }

    void Start()
    {
        // Start runs on the frame after AddComponent, so the wait counts from then.
        Invoke("FadeOut", SHOW);
    }

    private void FadeOut()
    {
        TweenAlpha alpha = gameObject.AddComponent<TweenAlpha>();
        alpha.from = 1;
        alpha.to = 0;
        alpha.duration = FADE;
        // Close is timed to the tween's duration, so the object goes as the fade ends.
        Invoke("Close", FADE);
    }

    private void Close()
    {
        Destroy(gameObject);
    }
}
