/*
 * Controls the loading overlay. On Start it turns off the level and car views. Close gives them
 * back and removes the dialog at once, with no animation. Back only logs, so the back key does not
 * close the overlay.
 */
using UnityEngine;

public class DialogLoadingController : AbstractController
{

	private void Awake()
    {
    }

    private void Start()
    {
        // This is done in Start, not Awake, unlike the other dialogs.
        this.DisableLevelView();
        this.DisableCarView();
    }
    public void Close()
    {
        this.CloseInvoke();
    }
    protected void CloseInvoke()
    {
        // Both views are turned back on before the dialog is removed.
        this.EnableLevelView();
        this.EnableCarView();
        this.Remove();
    }
    public override void Back(GameObject button)
    {
        Debug.Log("back");
    }
}
