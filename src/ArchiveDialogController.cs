/// <summary>
/// Looks up its view and calls DisableLevelView when it wakes; the back action removes the dialog.
/// </summary>
public class ArchiveDialogController : AbstractController {

    private ArchiveDialogView dialogView;

    void Awake() {

        dialogView = GetComponent<ArchiveDialogView>();
        DisableLevelView();
    }

	public override void Back(UnityEngine.GameObject button) {

		Remove();
	}
}
