/*
 * Shows the award-rank entries as a horizontal carousel of item widgets, with arrow buttons, a
 * page indicator, a title bar and a waiting panel. Start wires the arrows and title bar to the
 * controller's delegates, then either fetches the list through AwardRankManager or builds at once
 * if it is already loaded. Init creates one widget per entry and restores the saved page. Page
 * state lives in AwardRankManager.Instance: the controller moves the index, then calls
 * StartUpdatePageIndex. That method updates the indicator, arrows and visible neighbours,
 * recentres the grid and, for more than three entries, moves items to form a loop.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class AwardRankView : AbstractView {
  public GameObject panelRoot;
  public NewTitleBarInfoWidget titleBar;

  public GameObject panMain;
  public GameObject panWaiting;
  public UILabel labelWaiting;

  public GameObject viewScroll;
  public GameObject itemGrid;
  public ImageButtonWidget imgPrev;
  public ImageButtonWidget imgNext;
  public ItemIndexWidget itemIndex;
  public AudioClip soundContinue;
  public UIEventListener.VoidDelegate delSelectPrev;
  public UIEventListener.VoidDelegate delSelectNext;
  public UIEventListener.VoidDelegate delStart;
  public UIEventListener.VoidDelegate delShowRank;
  public UIEventListener.VoidDelegate delBack;

  private Vector3 sourceViewScrollPos;
  private Vector4 sourceViewScrollClipRange;
  private Vector3 deltaViewScrollPos;
  private Vector4 deltaViewScrollClipRange;
  private float duration2ViewScroll;
  private float elapsed2ViewScroll;
  /// <summary>
  /// When true, Init opens the online rank panel once through delShowRank and then clears it.
  /// </summary>
  public static bool FromAwardRank { get; set; }
  public UITexture imgBackground;

  public CommonController commonController;

  /// <summary>
  /// Read by the controller every frame to decide whether swipes are tracked.
  /// </summary>
  private bool isMoveable = true;
  private List<ItemAwardRankWidget> itemAwardRankList = new List<ItemAwardRankWidget>();
  private const int DEPTH_VIEW_SCROLL = 0;
  /// <summary>
  /// One page is a 1920-unit design width scaled to the screen; at ratioWidth 0.5 it is 960.
  /// </summary>
  private int itemWidth = (int)(1920f * Constant.ratioWidth);

  void Awake() {
    // Base depth for the scrolling panel; HidePanMain lowers it by 2 and ShowPanMain restores it.
    viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
    titleBar.gameObject.AddComponent<UIPanel>();
  }

  public void SetWatting(bool show, string text) {
    panWaiting.gameObject.SetActive(show);
    labelWaiting.text = text;
  }

  /// <summary>
  /// Used when the singleton controller is reactivated: refreshes the title bar data and each
  /// existing item without rebuilding them.
  /// </summary>
  public void Resume() {
    titleBar.UpdateData(null);

    foreach (var item in itemAwardRankList) {
      item.ShowInfo();
    }
  }

  // True to retry; false to quit the race mode to main scene
  public void ErrorDialogConfirm(GameObject go) {
    // Repeats the fetch with the same callback, so another failure returns to this dialog.
    SetWatting(true, i18n.GetString(27) + "...");
    AwardRankManager.Instance.GetAwardRank(new Constant.VoidObjectDelegate(OnRequestCallback));
  }

  public void ErrorDialogCancel(GameObject go) {
    MoveOut();
    Application.LoadLevel("MainScene");
  }

  /// <summary>
  /// Builds the carousel from the manager's list. Widgets are created hidden and shown together
  /// only after the waiting panel is dismissed. Arrows and the page indicator appear only for two
  /// or more entries. Everything before the yield runs on the coroutine's first step.
  /// </summary>
  public IEnumerator Init() {
    itemIndex.Init(AwardRankManager.Instance.GetEntityAwardRankNum(), 40, 121);

    for (int i = 0; i < AwardRankManager.Instance.GetEntityAwardRankNum(); i++) {
      ItemAwardRankWidget item = ItemAwardRankWidget.Create(this, itemGrid, i, GetComponent<AwardRankController>(), commonController, delStart);
      itemAwardRankList.Add(item);
      item.Hide();
    }
    SetWatting(false, string.Empty);
    foreach (var item in itemAwardRankList) {
      item.Show();
    }
    if (AwardRankManager.Instance.GetEntityAwardRankNum() >= 2) {
      itemIndex.gameObject.SetActive(true);
      imgPrev.gameObject.SetActive(true);
      imgNext.gameObject.SetActive(true);
    } else {
      itemIndex.gameObject.SetActive(false);
      imgPrev.gameObject.SetActive(false);
      imgNext.gameObject.SetActive(false);
    }
    RestoreLevelPageIndex();

    if (FromAwardRank && delShowRank != null) {
      delShowRank(null);
      FromAwardRank = false;
    }
    yield return 0;
  }

  /// <summary>
  /// A failed fetch offers retry or leaving; a successful one opens on the page GetFitFirstIndex
  /// picks.
  /// </summary>
  protected void OnRequestCallback(object request, object response, int error) {
    if (error != 0) {
      SetWatting(false, string.Empty);
      OnlineController.Instance.ShowErrorMessage(error, gameObject, new UIEventListener.VoidDelegate(ErrorDialogConfirm), new UIEventListener.VoidDelegate(ErrorDialogCancel));
    } else {
      AwardRankManager.Instance.CurrentItem = AwardRankManager.Instance.GetFitFirstIndex();
      StartCoroutine(Init());
    }
  }

  void Start() {
    imgPrev.SetDelegate(delSelectPrev);
    imgNext.SetDelegate(delSelectNext);

    // Tween endpoints are scaled by the screen ratios so the arrows' movement matches the screen
    // size; the next arrow gets the same scaling below.
    TweenPosition pos = imgPrev.GetComponentInChildren<TweenPosition>();
    pos.from = Vector3.Scale(pos.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
    pos.to = Vector3.Scale(pos.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

    pos = imgNext.GetComponentInChildren<TweenPosition>();
    pos.from = Vector3.Scale(pos.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
    pos.to = Vector3.Scale(pos.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

    titleBar.btnBack.SetDelegate(delBack);
    titleBar.SetNeededController(GetComponent<AwardRankController>(), commonController);
    // The title bar's single-line button opens the online rank panel through delShowRank.
    titleBar.SetStateSingleLine(i18n.GetString(194), delShowRank);

    SetWatting(true, i18n.GetString(27) + "...");
    // A list kept from an earlier visit is reused; otherwise FromAwardRank is cleared and a fetch
    // starts.
    if (!AwardRankManager.IsLoaded) {
      FromAwardRank = false;
      AwardRankManager.Instance.GetAwardRank(new Constant.VoidObjectDelegate(OnRequestCallback));
    } else {
      StartCoroutine(Init());
    }
  }

  void RefreshAllItem(GameObject obj) {
    titleBar.delBackToLastView = null;
  }

  void Refresh(GameObject obj) {
    titleBar.UpdateData(null);
  }

  /// <summary>
  /// With up to three entries only the arrows change: prev hides on the first page and next on the
  /// last. With more entries, every item whose page distance from the current one reaches half the
  /// count moves by count pages. With 5 items of width W and the current item at x = 0, an item at
  /// 4W has delta (0 - 4W) / W = -4. That is &lt;= -(5 / 2) = -2, so it moves by -5W to -W, just
  /// left of the current item.
  /// </summary>
  private void UpdateTransform() {
    if (AwardRankManager.Instance.GetEntityAwardRankNum() <= 3) {
      if (AwardRankManager.Instance.CurrentItem > 0) {
        imgPrev.Show();
      } else {
        imgPrev.Hide();
      }
      if (AwardRankManager.Instance.CurrentItem < (AwardRankManager.Instance.GetEntityAwardRankNum() - 1)) {
        imgNext.Show();
      } else {
        imgNext.Hide();
      }
    } else {
      float pos = itemAwardRankList[AwardRankManager.Instance.CurrentItem].transform.localPosition.x;
      for (int i = 0; i < itemAwardRankList.Count; i++) {
        float sourcePos = itemAwardRankList[i].transform.localPosition.x;
        int delta = (int)((pos - sourcePos) / (1920.0f * Constant.ratioWidth));
        if (delta >= itemAwardRankList.Count / 2) {
          itemAwardRankList[i].transform.localPosition += new Vector3(1920 * itemAwardRankList.Count * Constant.ratioWidth, 0, 0);
        } else if (delta <= -itemAwardRankList.Count / 2) {
          itemAwardRankList[i].transform.localPosition -= new Vector3(1920 * itemAwardRankList.Count * Constant.ratioWidth, 0, 0);
        }
      }
    }
  }

  /// <summary>
  /// Clamps the stored index to the list, then places the scroll view and its clip centre at that
  /// page: at itemWidth 960 and index 2, x = -1920 and the clip centre is 1920.
  /// </summary>
  private void RestoreLevelPageIndex() {
    if (AwardRankManager.Instance.CurrentItem < 0) {
      AwardRankManager.Instance.CurrentItem = 0;
    }
    if (AwardRankManager.Instance.CurrentItem > (AwardRankManager.Instance.GetEntityAwardRankNum() - 1)) {
      AwardRankManager.Instance.CurrentItem = (AwardRankManager.Instance.GetEntityAwardRankNum() - 1);
    }
    viewScroll.transform.localPosition = new Vector3(-itemWidth * AwardRankManager.Instance.CurrentItem, -50 * Constant.ratioChanged, 0);
    viewScroll.GetComponent<UIPanel>().clipRange = new Vector4(itemWidth * AwardRankManager.Instance.CurrentItem, 0, 800, 400);

    // Single-entry lists skip the page update; Init has already hidden their arrows and indicator.
    if (AwardRankManager.Instance.GetEntityAwardRankNum() >= 2) {
      StartUpdatePageIndex(0, 0);
    }
  }

  /// <summary>
  /// Called after AwardRankManager has moved CurrentItem; runs the tip update, recentres the grid
  /// on the current item, then applies the loop shift in UpdateTransform.
  /// </summary>
  public void StartUpdatePageIndex(int direction, int? distance) {
    UpdateIndexTip();
    itemGrid.GetComponent<UICenterOnChild>().closestObj = itemAwardRankList[AwardRankManager.Instance.CurrentItem].transform;
    itemGrid.GetComponent<UICenterOnChild>().Recenter();
    UpdateTransform();
  }

  /// <summary>
  /// With more than three entries both arrows always show, since paging wraps, and their tweens
  /// restart; otherwise each arrow hides at its own end of the list.
  /// </summary>
  public void UpdateIndexTip()
  {
    if (itemIndex != null)
    {
      itemIndex.SetIndex(AwardRankManager.Instance.CurrentItem);
    }
    if (AwardRankManager.Instance.GetEntityAwardRankNum() > 3)
    {
      imgPrev.Show();
      imgNext.Show();
      imgPrev.GetComponentInChildren<TweenPosition>().Reset();
      imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
      imgNext.GetComponentInChildren<TweenPosition>().Reset();
      imgNext.GetComponentInChildren<TweenAlpha>().Reset();
    }
    else
    {
      if (AwardRankManager.Instance.CurrentItem > 0)
      {
        imgPrev.Show();
        imgPrev.GetComponentInChildren<TweenPosition>().Reset();
        imgPrev.GetComponentInChildren<TweenAlpha>().Reset();
      }
      else
      {
        imgPrev.Hide();
      }
      if (AwardRankManager.Instance.CurrentItem < (AwardRankManager.Instance.GetEntityAwardRankNum() - 1))
      {
        imgNext.Show();
        imgNext.GetComponentInChildren<TweenPosition>().Reset();
        imgNext.GetComponentInChildren<TweenAlpha>().Reset();
      }
      else
      {
        imgNext.Hide();
      }
    }

    // Only the current item and its two neighbours are shown, and the first and last count as
    // neighbours of each other to match the wrap: with 5 items and index 0, items 0, 1 and 4 show.
    for (int i = 0; i < itemAwardRankList.Count; i++)
    {
      if (i < AwardRankManager.Instance.CurrentItem - 1 || i > AwardRankManager.Instance.CurrentItem + 1)
      {
        itemAwardRankList[i].Hide();
      }
      else
      {
        itemAwardRankList[i].Show();
      }
    }

    if (AwardRankManager.Instance.CurrentItem == 0)
    {
      itemAwardRankList[itemAwardRankList.Count - 1].Show();
    }
    if (AwardRankManager.Instance.CurrentItem == itemAwardRankList.Count - 1)
    {
      itemAwardRankList[0].Show();
    }
  }

  public void SetNeededController(AbstractController controller, CommonController commonController) {
    titleBar.SetNeededController(controller, commonController);
  }

  public bool IsMoveable {
    get {
      return isMoveable;
    }
    set {
      isMoveable = value;
    }
  }

  /// <summary>
  /// Restores the layout HidePanMain changed and re-enables swiping.
  /// </summary>
  public void ShowPanMain() {
    viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL;
    titleBar.GetComponent<DrawerAnimationWidget>().In();
    panMain.GetComponent<SwitchWidget>().Pos = new Vector3(0, 0, 0);
    isMoveable = true;
  }

  /// <summary>
  /// Puts the scroll panel two depth levels lower, slides the title bar out, moves the main panel
  /// 1000 units left and stops swipes.
  /// </summary>
  public void HidePanMain() {
    viewScroll.GetComponent<UIPanel>().depth = DEPTH_VIEW_SCROLL - 2;
    titleBar.GetComponent<DrawerAnimationWidget>().Out();
    panMain.GetComponent<SwitchWidget>().Pos = new Vector3(-1000, 0, 0);
    isMoveable = false;
  }

  public void MoveIn() {

  }

  public void MoveOut() {

  }

  public int ItemWidth {
    get {
      return itemWidth;
    }
  }

  public void RefershAllStartButtonState() {
    for (int i = 0; i < itemAwardRankList.Count; i++) {  //刷新每一个关卡的开始按钮(领取奖励)
      if (itemAwardRankList[i] != null) {
        itemAwardRankList[i].RefershStartButton();
      }
    }
  }
}
