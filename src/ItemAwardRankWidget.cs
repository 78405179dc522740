using UnityEngine;

/// <summary>
/// One page of the tournament pager: a match's name, state, fee and awards, and a start button
/// that enters an open match or claims a won award.
/// </summary>
public class ItemAwardRankWidget : MonoBehaviour
{
	public UILabel labelName;
	public UILabel labelState;
	public UILabel labelFee;
	public GameObject gridAwards;
	public LabelButtonWidget btnStart;

	private int index;

	public static ItemAwardRankWidget Create (AwardRankView view, GameObject grid, int index, AwardRankController controller, CommonController commonController, UIEventListener.VoidDelegate start)
	{
		GameObject go = (GameObject)Instantiate (Resources.Load ("Prefab/Component/ItemAwardRank"));
		go.name = "ItemAwardRank" + index;
		go.transform.parent = grid.transform;
		go.transform.localPosition = new Vector3 (index * view.ItemWidth, 0, 0);
		go.transform.localScale = Vector3.one;
		ItemAwardRankWidget item = go.GetComponent<ItemAwardRankWidget> ();
		item.index = index;
		EntityAwardRank entity = AwardRankManager.Instance.GetEntityAwardRank (index);
		for (int i = 0; i < entity.awardList.Count; i++) {
			GameObject award = new GameObject ("labelAward" + i);
			award.transform.parent = item.gridAwards.transform;
			award.transform.localPosition = new Vector3 (0, -60 * i, 0);
			award.AddComponent<UILabel> ().text = string.Format (i18n.GetString (750), entity.awardList [i].rank, entity.awardList [i].awardName);
		}
		item.btnStart.SetDelegate (start);
		item.ShowInfo ();
		return item;
	}

	public void ShowInfo ()
	{
		EntityAwardRank entity = AwardRankManager.Instance.GetEntityAwardRank (index);
		labelName.text = entity.matchName;
		labelState.text = i18n.GetString (751 + entity.state);
		labelFee.text = entity.isMatchFree () ? i18n.GetString (755) : string.Format (i18n.GetString (756), entity.costValue.Value);
		RefershStartButton ();
	}

	/// <summary>
	/// Enter while the match is open; claim once awards are out, only for a place that won one and
	/// whose award info is not written yet.
	/// </summary>
	public void RefershStartButton ()
	{
		EntityAwardRank entity = AwardRankManager.Instance.GetEntityAwardRank (index);
		if (entity.state == 1) {
			btnStart.gameObject.SetActive (true);
			btnStart.SetLabel (757);
		} else if (entity.state == 3 && entity.isUserHasAward () && !entity.GetPrefabValue (EntityAwardRank.InterfaceEnum.writeAwardInfo)) {
			btnStart.gameObject.SetActive (true);
			btnStart.SetLabel (758);
		} else {
			btnStart.gameObject.SetActive (false);
		}
	}

	public void Show ()
	{
		gameObject.SetActive (true);
	}

	public void Hide ()
	{
		gameObject.SetActive (false);
	}
}
