/*
 * Shows the loading message and spins the loading icon every frame. Init turns off the panel's
 * scaling when game time is slowed.
 */
using UnityEngine;

public class DialogLoadingView : AbstractView
{
	private CommonController commonController = null;
    public GameObject panMain;

    public UILabel content;
    public UISprite iconLoading;
    /// <summary>
    /// Becomes false through DisableScale when Init sees a time scale below 1.
    /// </summary>
    private bool scaleAble = true;
    public void Init(CommonController commonController,string msg)
    {
        this.commonController = commonController;
        content.text = msg;
        if (Time.timeScale < 1)
        {
            DisableScale();
        }
    }
    

	private void Start()
    {
    }

    public void DisableScale()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        this.scaleAble = false;
    }
    void Update()
    {
        // Turns the icon 1 degree around z on each frame, so its speed follows the frame rate. At
        // 60 fps it turns 60 degrees per second.
        iconLoading.gameObject.transform.Rotate(0f, 0f, -1f);
    }
    public void MoveOut()
    {
        this.panMain.GetComponent<SwitchScaleWidget>().Out();

        // Fades from 1 to 0 over 0.2 s and adds a new TweenAlpha on each call.
        TweenAlpha tweenAlpha = this.gameObject.AddComponent<TweenAlpha>();
        tweenAlpha.from = 1;
        tweenAlpha.to = 0;
        tweenAlpha.duration = 0.2f;
        tweenAlpha.method = UITweener.Method.EaseOut;
    }

    public CommonController CommonController
    {
        get
        {
            return commonController;
        }
    }

    public bool ScaleAble
    {
        get
        {
            return scaleAble;
        }
    }
}
