/*
 * Create instantiates the prefab into the grid, places the page one item width further right for
 * each index, and fills it in. ShowInfo reads the exam level at that index each time, so calling
 * it again refreshes the stars.
 */
using UnityEngine;

/// <summary>
/// One page of the exam pager: the exam level's name, the stars earned in it and a start button.
/// </summary>
public class ItemExamWidget : MonoBehaviour
{
	public UILabel labelName;
	public UISprite[] imgStars;
	public LabelButtonWidget btnStart;

	private int index;

	public static ItemExamWidget Create (ExamView view, GameObject grid, int index, ExamController controller, CommonController commonController, UIEventListener.VoidDelegate start, UIEventListener.VoidDelegate refresh)
	{
		GameObject go = (GameObject)Instantiate (Resources.Load ("Prefab/Component/ItemExam"));
		go.name = "ItemExam" + index;
		go.transform.parent = grid.transform;
		// Page 2 with an item width of 600 sits at x = 1200.
		go.transform.localPosition = new Vector3 (index * view.ItemWidth, 0, 0);
		go.transform.localScale = Vector3.one;
		ItemExamWidget item = go.GetComponent<ItemExamWidget> ();
		item.index = index;
		item.btnStart.SetLabel (757);
		item.btnStart.SetDelegate (start);
		item.ShowInfo ();
		return item;
	}

	public void ShowInfo ()
	{
		LevelInfo info = LevelInfoManager.GetExamChapter ().LevelInfos [index];
		labelName.text = info.Name;
		for (int i = 0; i < imgStars.Length; i++) {
			// Lights the first UnlockStars sprites: with 2 stars and 3 sprites, the last one stays
			// off.
			imgStars [i].spriteName = i < info.UnlockStars ? "star_on" : "star_off";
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
