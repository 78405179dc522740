/*
 * Builds the ranking overlay from a prefab beside the main panel, fills it from the cached match
 * entity, and registers itself on the controller while open. Show hides the controller's main
 * panel; Close brings it back, clears the registration and then calls the caller's callback.
 */
using UnityEngine;

/// <summary>
/// The ranking overlay of one match: its ranking list and the user's place, over the paged view.
/// </summary>
public class ViewAwardRankOnline : MonoBehaviour
{
	public UILabel labelTitle;
	public GameObject gridRanks;
	public UILabel labelUserRank;
	public ImageButtonWidget btnClose;
	public GameObject panWaiting;
	public UILabel labelWaiting;

	private AwardRankController controller;
	private UIEventListener.BoolDelegate delClose;

	public static void Show (AwardRankController controller, GameObject panMain, int item, UIEventListener.BoolDelegate callback)
	{
		GameObject go = (GameObject)Instantiate (Resources.Load ("Prefab/Component/ViewAwardRankOnline"));
		// Placed under the main panel's parent, so it is not hidden with the panel it covers.
		go.transform.parent = panMain.transform.parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		ViewAwardRankOnline view = go.GetComponent<ViewAwardRankOnline> ();
		view.controller = controller;
		view.delClose = callback;
		controller.awardRankView = view;
		controller.rankView.HidePanMain ();

		EntityAwardRank entity = AwardRankManager.Instance.GetEntityAwardRank (item);
		if (entity != null) {
			view.labelTitle.text = entity.matchName;
			// A null rankList leaves the grid empty; each row is a new label 50 units below the
			// last, so row 2 is at y -100.
			for (int i = 0; entity.rankList != null && i < entity.rankList.Count; i++) {
				GameObject row = new GameObject ("labelRank" + i);
				row.transform.parent = view.gridRanks.transform;
				row.transform.localPosition = new Vector3 (0, -50 * i, 0);
				row.AddComponent<UILabel> ().text = string.Format ("{0}. {1}  {2}", entity.rankList [i].rank, entity.rankList [i].nickName, entity.rankList [i].score);
			}
		}
		// Text 759 when the entity or the user's rank is missing, else text 760 formatted with the
		// rank.
		view.labelUserRank.text = entity == null || entity.userRank == null ? i18n.GetString (759) : string.Format (i18n.GetString (760), entity.userRank);
		view.ShowWaiting (false, string.Empty);
		view.btnClose.SetDelegate (view.Close);
	}

	public void ShowWaiting (bool show, string text)
	{
		panWaiting.SetActive (show);
		labelWaiting.text = text;
	}

	private void Close (GameObject button)
	{
		Destroy (gameObject);
		controller.awardRankView = null;
		controller.rankView.ShowPanMain ();
		// The caller's callback gets a null object and false.
		delClose (null, false);
	}
}
