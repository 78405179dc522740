using UnityEngine;

// Holds the state of the race scene's level view and car view, which the dialogs switch off while open.
public class CommonController : MonoBehaviour
{
    public static CommonController instance;

    public bool levelViewEnabled = true;
    public bool carViewEnabled = true;
    public bool carViewShown = true;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void HideCarView()
    {
        carViewShown = false;
    }

    public void DisableLevelView()
    {
        levelViewEnabled = false;
    }

    public void EnableLevelView()
    {
        levelViewEnabled = true;
    }

    public void DisableCarView()
    {
        carViewEnabled = false;
    }

    public void EnableCarView()
    {
        carViewEnabled = true;
    }
}
