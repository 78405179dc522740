/*
 * Caches its hint view and disables the level view on Awake.
 */
using UnityEngine;

public class NewDialogHintController : AbstractController {
	
	private NewDialogHintView dialogView;

	private void Awake () {
		dialogView = GetComponent<NewDialogHintView> ();
		DisableLevelView ();
	}



}
