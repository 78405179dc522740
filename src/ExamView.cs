/*
 * Builds and scrolls the exam screen's pages, one ItemExamWidget per level of the exam chapter,
 * laid out in a wrap-around strip. The controller changes GameSettings.IndexExamPage and then
 * calls StartUpdateLevelPageIndex. That method updates the index tip, recenters the grid on the
 * current item and moves distant items to the other end. Init runs as a coroutine from Start, and
 * the page methods need its item list to be filled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ExamView : AbstractView
{
	private const int DEPTH_VIEW_SCROLL = 0;
	
	public enum EntryEnum : int
	{
		unknow,
		normal,
		result
	}
	
	private int entryCurrent;
	public static int entry;
	
	public GameObject panelRoot;
	public NewTitleBarInfoWidget titleBar;
	public GameObject panMain;
	
	public GameObject[] imgLoadingArray;
	public GameObject viewScroll;
	public GameObject itemGrid;
	public ImageButtonWidget imgPrev;
	public ImageButtonWidget imgNext;
	public ItemIndexWidget itemIndex;
	
	public LabelButtonWidget btnFreeCoins;
	
	public AudioClip soundContinue;
	
	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delSelectNext;
	
	public UIEventListener.VoidDelegate delShowCarSelect;
	public UIEventListener.VoidDelegate delShowStore;
	public UIEventListener.VoidDelegate delRefresh;
	
	public UIEventListener.VoidDelegate delBack;
	
	public UIEventListener.VoidDelegate delFreeCoins;
	
	private Vector3 sourceViewScrollPos;
	private Vector4 sourceViewScrollClipRange;
	private Vector3 deltaViewScrollPos;
	private Vector4 deltaViewScrollClipRange;
	
	private float duration2ViewScroll = 0f;
	private float elapsed2ViewScroll = 0f;

	public UITexture imgBackground;
	private bool isMoveable = true;
	private List<ItemExamWidget> itemExamList = new List<ItemExamWidget> ();
	/// <summary>
	/// Item width in pixels: 1920 scaled by ratioWidth and truncated.
	/// </summary>
	private int itemWidth = (int)(1920 * Constant.ratioWidth);
	
	public CommonController commonController;
	
	private bool isChapterNewShow;

	void Awake ()
	{
		viewScroll.GetComponent<UIPanel> ().depth = DEPTH_VIEW_SCROLL;

		titleBar.gameObject.AddComponent<UIPanel> ();

		// The static entry is consumed once and reset to unknow, so a later view does not reuse
		// it.
		entryCurrent = entry;
		entry = (int)EntryEnum.unknow;
	}
	
	public void Resume ()
	{
		titleBar.UpdateData(null);
		foreach (ItemExamWidget item in itemExamList) {
			item.ShowInfo ();			
		}
	}
	
	void Start ()
	{
		imgPrev.SetDelegate (delSelectPrev);
		imgNext.SetDelegate (delSelectNext);
		
		TweenPosition tp = imgPrev.GetComponentInChildren<TweenPosition>();
		// Scales the arrow tweens' endpoints by the screen ratios so their motion matches the
		// resolution.
		tp.from = Vector3.Scale(tp.from,new Vector3(Constant.ratioWidth,Constant.ratioHeight,1));
		tp.to = Vector3.Scale(tp.to,new Vector3(Constant.ratioWidth,Constant.ratioHeight,1));
		
		TweenPosition tpr = imgNext.GetComponentInChildren<TweenPosition>();
		tpr.from = Vector3.Scale(tpr.from,new Vector3(Constant.ratioWidth,Constant.ratioHeight,1));
		tpr.to = Vector3.Scale(tpr.to,new Vector3(Constant.ratioWidth,Constant.ratioHeight,1));
		
		titleBar.btnBack.SetDelegate (delBack);
		titleBar.SetNeededController (GetComponent<ExamController> (),commonController);
		titleBar.SetStateSingleLine (i18n.GetString (178), null);

		StartCoroutine (Init ());
		UpdateBtnVideo ();
	}

	public IEnumerator Init ()
	{
		itemIndex.Init (LevelInfoManager.GetExamChapter ().LevelInfos.Count, 40, 121);
		// Yields a frame between steps, so building the items and swapping out the loading images
		// are spread over frames.
		yield return 0;
		for (int i = 0; i < LevelInfoManager.GetExamChapter ().LevelInfos.Count; i++) {			
			ItemExamWidget item = ItemExamWidget.Create (this, itemGrid, i, GetComponent<ExamController> (),commonController, delShowCarSelect, Refresh);
			itemExamList.Add (item);
			item.Hide ();
		}		
		yield return 0;
		foreach (GameObject imgLoading in imgLoadingArray) {
			imgLoading.SetActive (false);
		}
		foreach (ItemExamWidget item in itemExamList) {
			item.Show ();
		}
		RestoreLevelPageIndex ();
		yield return 0;
	}

	private void RefreshAllItem (GameObject obj)
	{
		titleBar.delBackToLastView = null;
	}

	public void Refresh (GameObject obj)
	{
		titleBar.UpdateData(null);
		UpdateBtnVideo();
	}
	
	private void UpdateTransform ()
	{
		float pos = itemExamList [GameSettings.IndexExamPage].transform.localPosition.x;
		
		for (int i = 0; i < itemExamList.Count; i++) {
			float sourcePos = itemExamList [i].transform.localPosition.x;
			// Distance from the current page in whole item widths, truncated toward zero.
			int delta = (int)((pos - sourcePos) / (1920 * Constant.ratioWidth));
			// Items at least half the count away are moved a full strip length to the other side.
			// With 10 items and page 0 at x 0, item 9 sits at 9 widths and gets delta -9, which is
			// at most -5, so it moves to -1 width, just left of page 0.
			if (delta >= LevelInfoManager.GetExamChapter ().LevelInfos.Count / 2) {		
				itemExamList [i].transform.localPosition += new Vector3 (1920 * LevelInfoManager.GetExamChapter ().LevelInfos.Count * Constant.ratioWidth, 0, 0);
				Debug.Log ("Update tranform moved : " + i);
			} else if (delta <= -LevelInfoManager.GetExamChapter ().LevelInfos.Count / 2) {
				itemExamList [i].transform.localPosition -= new Vector3 (1920 * LevelInfoManager.GetExamChapter ().LevelInfos.Count * Constant.ratioWidth, 0, 0);
				Debug.Log ("Update tranform moved : " + i);
			}
		}		
	}
	
	//välj sida efter sista operation
	private void RestoreLevelPageIndex ()
	{
		// Clamps the stored page into 0 to Count - 1 before positioning.
		if (GameSettings.IndexExamPage < 0)
			GameSettings.IndexExamPage = 0;
		if (GameSettings.IndexExamPage > LevelInfoManager.GetExamChapter ().LevelInfos.Count - 1)
			GameSettings.IndexExamPage = LevelInfoManager.GetExamChapter ().LevelInfos.Count - 1;
		// The scroll is offset by one item width per page and the clip range is shifted the other
		// way. At page 2 with ratioWidth 1, the position is -3840 and the clip center is 3840.
		viewScroll.transform.localPosition = new Vector3 (-itemWidth * GameSettings.IndexExamPage, -50 * Constant.ratioChanged, 0);
		viewScroll.GetComponent<UIPanel> ().clipRange = new Vector4 (itemWidth * GameSettings.IndexExamPage, 0, 800, 400);
		StartUpdateLevelPageIndex (0, 0);
	}
	
	public void StartUpdateLevelPageIndex (int direction, int? distance)
	{
		UpdateIndexTip ();
		itemGrid.GetComponent<UICenterOnChild> ().closestObj = itemExamList[GameSettings.IndexExamPage].transform;
		itemGrid.GetComponent<UICenterOnChild> ().Recenter ();
		
		UpdateTransform ();
	}

	public void UpdateIndexTip ()
	{
		itemIndex.SetIndex (GameSettings.IndexExamPage);
		imgPrev.Show ();
		imgNext.Show ();

		imgPrev.GetComponentInChildren<TweenPosition>().Reset();
		imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
		imgNext.GetComponentInChildren<TweenPosition>().Reset();
		imgNext.GetComponentInChildren<TweenAlpha>().Reset();
		
		for (int i = 0; i < itemExamList.Count; i++) {
			// Only the current page and its neighbours stay visible; the ends are handled below.
			if (i < GameSettings.IndexExamPage - 1 || i > GameSettings.IndexExamPage + 1) {
				itemExamList [i].Hide ();
			} else {
				itemExamList [i].Show ();
			}
		}
		
		// At either end, the page across the wrap is also shown, because UpdateTransform places it
		// next to the current one.
		if (GameSettings.IndexExamPage == 0) {
			itemExamList [itemExamList.Count - 1].Show ();
		}
		
		if (GameSettings.IndexExamPage == itemExamList.Count - 1) {
			itemExamList [0].Show ();
		}
	}
	
	public void SetNeededController (AbstractController controller, CommonController commonController)
	{		
		titleBar.SetNeededController (controller,commonController);
	}

	public bool IsMoveable {
		get {
			return isMoveable;
		}
		set {
			isMoveable = value;
		}
	}
	
	public bool IsChapterNewShow
	{
		get{return isChapterNewShow;}
		set{isChapterNewShow = value;}
	}
	
	public void ShowPanMain ()
	{
		viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
		titleBar.GetComponent<DrawerAnimationWidget> ().In ();
		panMain.GetComponent<SwitchWidget> ().Pos = new Vector3 (0, 0, 0);
		isMoveable = true;
		
	}
	
	public void HidePanMain ()
	{
		// Pushing the scroll panel behind, sliding panMain off to x -1000 and clearing isMoveable
		// stops the controller from reading swipes until ShowPanMain runs.
		viewScroll.GetComponent<UIPanel>().depth = -2;
		titleBar.GetComponent<DrawerAnimationWidget> ().Out ();
		panMain.GetComponent<SwitchWidget> ().Pos = new Vector3 (-1000, 0, 0);
		isMoveable = false;
	}
	
	public void MoveIn()
	{
	}
	
	public void MoveOut()
	{
	}
	
	public int ItemWidth {
		get {
			return itemWidth;
		}
	}
	
	public void UpdateBtnVideo ()
	{		
		// The free-coins button appears only when MainView.ShouldShowFreeCoins agrees, and its
		// delegate is set again each time.
		if (MainView.ShouldShowFreeCoins ()) {
			btnFreeCoins.gameObject.SetActive (true);
			btnFreeCoins.SetDelegate (delFreeCoins);
		} else {
			btnFreeCoins.gameObject.SetActive (false);
		}
	}
}
