/*
 * Runs on the welcome screen. Awake caps the frame rate, sets localized text and artwork, and
 * mutes the sound when the stored switch is 0. Start computes scale ratios against a 1920x1080
 * layout and then loads PreloadScene at once.
 */
using UnityEngine;

public class Welcome : MonoBehaviour
{
    private float timeUpdate;
    private float timeInterval = 1.1f;

    public AudioSource sound;
    public UILabel labelComp;
    public UITexture imageMore;
    public Texture2D imageMoreEn;

    void Awake()
    {
        Application.targetFrameRate = 50;

        this.labelComp.text = i18n.GetString(44);

        if (i18n.CurrentLanguage != 0)
            this.imageMore.material.mainTexture = imageMoreEn;

        if (Payment.IsRIAChannel())
        {
			RIA.instance.RequestWIFIPassport(null, null);
        }

        // The switch defaults to 1, so sound is disabled only when 0 has been stored.
        int switchSound = PlayerPrefs.GetInt("sound_switch", 1);
        if (switchSound == 0)
        {
            this.sound.enabled = false;
        }
    }

    void Start()
    {
		UMengConstant.CheckFirstLaunch ();

        // True when the screen is wider than 16:9; for example, 2400x1080 gives ratioHeight 0.8,
        // while 1024x768 takes the else branch with ratioWidth 0.75. ratioChanged holds the ratio
        // below 1, or 1 at exactly 16:9.
        if (1080f / Screen.height > 1920f / Screen.width)
        {
            Constant.ratioWidth = 1.0f;
            Constant.ratioHeight = 1920f * Screen.height / (1080f * Screen.width);
            Constant.ratioChanged = Constant.ratioHeight;
        }
        else
        {
            Constant.ratioWidth = 1080f * Screen.width / (1920f * Screen.height);
            Constant.ratioHeight = 1.0f;
            Constant.ratioChanged = Constant.ratioWidth;
        }

        // Welcome画面表示後最初のシーンに遷移 
        Application.LoadLevel("PreloadScene");
    }
}
