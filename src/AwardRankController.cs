/*
 * Handles input and flow for the award-rank screen, sitting on the same GameObject as
 * AwardRankView and wiring that view's delegates in Awake. Swipes or arrow buttons move
 * AwardRankManager's page index, then ask the view to redraw. Pressing an entry's start button
 * does one of two things. For an open match it may buy coins, then requests the match start info;
 * once the server accepts, it deducts the entry fee and replaces the scene for car selection. For
 * a finished match it uploads award info. Create keeps one instance across visits: it builds it
 * from a prefab the first time, and re-initialises and reactivates it afterwards.
 */
using UnityEngine;

public class AwardRankController : AbstractController {
  public AwardRankView rankView;
  /// <summary>
  /// Back does nothing while this is non-null; ShowCarSelectInvoke clears it before replacing the
  /// scene.
  /// </summary>
  public ViewAwardRankOnline awardRankView;
  private string sceneNameCurrent;
  /// <summary>
  /// 0 doubles as "not recorded": CheckUpdatePageIndex acts only when both positions are non-zero
  /// and resets both to 0 afterwards.
  /// </summary>
  private float posClickXBegin = 0;
  private float posClickXEnd = 0;
  private float posMaxY;
  /// <summary>
  /// True between a press that began below posMaxY and its release; Update clears it while the view
  /// is locked, so a press made before the lock cannot finish as a swipe.
  /// </summary>
  private bool isBegin = false;
  private CommonController commonController;
  private static AwardRankController instance;
  private int chapterIdNew = -1;
  /// <summary>
  /// Callback given to the last ShowInputDialog call, run once the award upload succeeds; null
  /// means the start buttons are refreshed instead.
  /// </summary>
  private UIEventListener.VoidDelegate delGetAwardBack;

  /// <summary>
  /// Hooks the view's buttons to this controller's handlers; the view must be a component on the
  /// same GameObject.
  /// </summary>
  void Awake() {
    rankView = GetComponent<AwardRankView>();

    rankView.delSelectPrev = new UIEventListener.VoidDelegate(SelectPrev);
    rankView.delSelectNext = new UIEventListener.VoidDelegate(SelectNext);
    rankView.delStart = new UIEventListener.VoidDelegate(ShowDetail);
    rankView.delBack = new UIEventListener.VoidDelegate(Back);
    rankView.delShowRank = new UIEventListener.VoidDelegate(ShowAwardRank);
    rankView.commonController = commonController;
    // Touches and clicks count toward swipes only below this height, outside the top sixth of the
    // screen; on a 1080-pixel-high screen the limit is about 900.
    posMaxY = 0.8333333f * Screen.height;
  }

  /// <summary>
  /// Shows the waiting panel and requests start info for the current match; also serves as the
  /// retry action of the error dialog in OnRequestCallback.
  /// </summary>
  public void DoGetMatchStartInfo(GameObject go) {
    RaceGhostManager.currentLevelInfo = null;
    rankView.SetWatting(true, i18n.GetString(191) + "...");
    OnlineController.Instance.GetMatchStartInfo(new Constant.VoidObjectDelegate(OnRequestCallback));
  }

  /// <summary>
  /// Handles the start-info reply in three ways. A transport error shows a message with retry. A
  /// non-zero status in the reply shows a message without retry. Success stores the AI info, takes
  /// the entry fee and leaves for car selection.
  /// </summary>
  protected void OnRequestCallback(object request, object response, int error) {
    var retdata = response as ResponseAIInfo;

    rankView.SetWatting(false, string.Empty);
    if (awardRankView != null) {
      awardRankView.ShowWaiting(false, i18n.GetString(27) + "...");
    }
    if (error != 0) {
      OnlineController.Instance.ShowErrorMessage(error, gameObject, new UIEventListener.VoidDelegate(DoGetMatchStartInfo));
    } else {
      if (error == 0 && retdata.status.Value != 0) {
        OnlineController.Instance.ShowErrorMessage(retdata.status.Value, gameObject);
      } else {

        AwardRankManager.CurrentAIInfo = retdata;
        // The fee is taken only here, after the server has accepted the start, so a failed request
        // costs no coins.
        DeductFeeForMatch();

        ShowCarSelect(null);
        // The event label is the match id's last two digits, zero-padded, then 0 for free or 1 for
        // paid: match id 1207 with a fee gives 1207 - 12*100 = 7, so "07_1".
        UMengConstant.OnEvent("JoinR", string.Format("{0:D2}_{1}", (AwardRankManager.CurrentEntity.matchId.Value - (AwardRankManager.CurrentEntity.matchId.Value / 100) * 100), AwardRankManager.CurrentEntity.isMatchFree() ? 0 : 1));
      }
    }
  }

  void DeductFeeForMatch() {
    var currentAwardEntity = AwardRankManager.CurrentEntity;
    if (!currentAwardEntity.isMatchFree()) {
      GameSettings.SubCountCoin(currentAwardEntity.costValue.Value);
    }
  }

  /// <summary>
  /// Called when the online rank panel closes; need = true rebuilds the item list, and in every
  /// case swiping is re-enabled and the start buttons are refreshed.
  /// </summary>
  private void BackFromRankView(GameObject go, bool need) {
    if (need) {
      StartCoroutine(rankView.Init());
    }
    rankView.IsMoveable = true;
    rankView.RefershAllStartButtonState();
  }

  void ShowAwardRank(GameObject btn) {
    AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
    // Swiping stays off until BackFromRankView runs.
    rankView.IsMoveable = false;
    ViewAwardRankOnline.Show(this, rankView.panMain, AwardRankManager.Instance.CurrentItem, BackFromRankView);
  }

  /// <summary>
  /// A purchase adds exactly the match cost; the start request runs only if the balance now covers
  /// it, and its success path deducts that cost again. With cost 50 and 0 coins: +50, 50 &gt;= 50
  /// passes, request, then -50.
  /// </summary>
  void BuySuccess(string x) {
    var currentAwardEntity = AwardRankManager.Instance.GetCurrentEntity();
    GameSettings.AddCountCoin(currentAwardEntity.costValue.Value);
    if (GameSettings.CountCoin >= currentAwardEntity.costValue.Value) {
      DoGetMatchStartInfo(null);
    }
  }

  void BuyError(GameObject go) {
    OnlineController.Instance.ShowErrorMessage(3, gameObject);
  }

  public void BuyMatchCoin() {

    var currentAwardEntity = AwardRankManager.Instance.GetCurrentEntity();

    var itemName = string.Format(i18n.GetString(234), currentAwardEntity.costValue.Value);
    // CurrentEntity supplies the match id; ShowDetail sets it to the same entry just before
    // calling here.
    BuyInfo buyInfo = new BuyInfo(0,
                                  AwardRankManager.CurrentEntity.matchId.Value,
                                  itemName,
                                  1,
                                  currentAwardEntity.costValue.Value,
                                  6, null, null, null);
    BuyInfoModel.Buy(buyInfo, this, BuySuccess, BuyError, false);
  }

  /// <summary>
  /// Start-button handler for the centred item. State 1 joins the match, paying through
  /// BuyMatchCoin first unless it is free. State 3 uploads award info. Other states, and a null
  /// entry when no list is loaded, do nothing.
  /// </summary>
  void ShowDetail(GameObject btn) {
    var currentAwardEntity = AwardRankManager.Instance.GetCurrentEntity();
    if (currentAwardEntity != null) {
      AwardRankManager.CurrentEntity = currentAwardEntity;
      if (currentAwardEntity.state == 1) {
        // Cleared so AwardRankView.Init does not open the online rank panel when this screen is
        // next built.
        AwardRankView.FromAwardRank = false;
        if (!currentAwardEntity.isMatchFree()) {
          BuyMatchCoin();
        } else {
          DoGetMatchStartInfo(null);
        }
      } else if (currentAwardEntity.state == 3) {
        ShowInputDialog();
      }
    }
  }

  void Start() {
    PushView(this);
    rankView.SetNeededController(this, commonController);
  }

  public override void Update() {
    base.Update();

    // Swipes are tracked only while the view allows movement; ShowAwardRank and HidePanMain turn
    // it off.
    if (rankView.IsMoveable) {
      CheckUpdatePageIndex();
    } else {
      isBegin = false;
    }
  }

  /// <summary>
  /// Turns a horizontal drag into a page change, from either one touch or the left mouse button.
  /// The touch end must also be below posMaxY, while the mouse release may be anywhere. A drag must
  /// exceed 100 * Constant.ratioWidth: with ratioWidth 0.5 the threshold is 50, so a drag from x
  /// 300 to 420 (distance 120) goes to the previous page, and one from 420 to 300 goes to the next.
  /// </summary>
  void CheckUpdatePageIndex() {
    if (Input.touchCount == 1) {
      if (Input.GetTouch(0).position.y < posMaxY) {
        if (Input.GetTouch(0).phase == TouchPhase.Began) {
          posClickXBegin = Input.GetTouch(0).position.x;
          isBegin = true;
        } else if (Input.GetTouch(0).phase == TouchPhase.Ended && isBegin) {
          posClickXEnd = Input.GetTouch(0).position.x;
          isBegin = false;
        }
      }
    }

    // While the button is held this branch runs every frame, but only the press frame records the
    // start; on the release frame GetMouseButton is false, so control falls to the else branch.
    if (Input.GetMouseButton(0) && Input.mousePosition.y < posMaxY) {
      if (Input.GetMouseButtonDown(0)) {
        posClickXBegin = Input.mousePosition.x;
        isBegin = true;
      }
    } else if (Input.GetMouseButtonUp(0) && isBegin) {
      posClickXEnd = Input.mousePosition.x;
      isBegin = false;
    }

    if (posClickXBegin != 0 && posClickXEnd != 0) {
      float distance = Mathf.Abs(posClickXEnd - posClickXBegin);
      if (distance > 100 * Constant.ratioWidth) {
        if (posClickXEnd > posClickXBegin) {
          SelectPrevPage((int)distance);
        } else {
          SelectNextPage((int)distance);
        }
      }
      // Reset even when the drag was too short, so the next gesture starts fresh.
      posClickXBegin = 0;
      posClickXEnd = 0;
    }
  }

  /// <summary>
  /// Arrow buttons do nothing until the list has loaded.
  /// </summary>
  void SelectPrev(GameObject button) {
    if (AwardRankManager.IsLoaded) {
      SelectPrevPage(null);
    }
  }

  void SelectNext(GameObject button) {
    if (AwardRankManager.IsLoaded) {
      SelectNextPage(null);
    }
  }

  /// <summary>
  /// The manager index changes first and the view then redraws from it; buttons pass a null
  /// distance, swipes pass the drag length.
  /// </summary>
  void SelectPrevPage(int? distance) {
    AwardRankManager.Instance.PrewPage();
    rankView.StartUpdatePageIndex(1, distance);
  }

  void SelectNextPage(int? distance) {
    AwardRankManager.Instance.NextPage();
    rankView.StartUpdatePageIndex(-1, distance);
  }

  void ShowCarSelect(GameObject button) {
    ShowCarSelectInvoke();
  }

  /// <summary>
  /// Handles the award-info upload reply. Errors 1 and 2 show dialogs with different titles. Any
  /// other value, 0 included, marks the entry's award info as written, which makes GetFitFirstIndex
  /// skip it, then runs the stored callback or refreshes the start buttons.
  /// </summary>
  protected void OnGetAwardRequestCallback(object request, object response, int error) {
    rankView.SetWatting(false, string.Empty);
    if (error == 1) {
             ComponentConstant.CreateDialog(null, this, i18n.GetString(24), OnlineController.Instance.GetOnlineErrorMsg(error));
    } else if (error == 2) {
      ComponentConstant.CreateDialog(null, this, i18n.GetString(23), OnlineController.Instance.GetOnlineErrorMsg(error));
    } else {
      AwardRankManager.CurrentEntity.SetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo, 1);
      if (delGetAwardBack != null) {
        delGetAwardBack(null);
      } else {
        rankView.RefershAllStartButtonState();
      }

      rankView.titleBar.UpdateData(null);
    }
  }

  /// <summary>
  /// back, if given, replaces any earlier callback and runs after a successful upload instead of
  /// the button refresh.
  /// </summary>
  public void ShowInputDialog(UIEventListener.VoidDelegate back = null) {
    delGetAwardBack = back;

    rankView.SetWatting(true, i18n.GetString(27) + "...");
    OnlineController.Instance.UploadGetAwardInfo(OnGetAwardRequestCallback);
  }

  /// <summary>
  /// Leaves for car selection: switches to the car at CarInfoManager.AwardRankFitCarIndex, sets the
  /// entry fields, plays the continue sound and replaces the scene.
  /// </summary>
  protected void ShowCarSelectInvoke() {
    awardRankView = null;
    CarInfoManager.ChangeCarById(CarInfoManager.AwardRankFitCarIndex);

    CarController.entry = 4;
    CarView.entry = 0;
    AudioUtil.PlaySoundEffect(rankView.soundContinue);
    SceneConstant.ReplaceScene(this, 3, 1);
  }

  /// <summary>
  /// Stores the shared controller and hides its car view; Create calls this on first and later
  /// visits alike.
  /// </summary>
  public void Init(CommonController controller) {
    commonController = controller;
    if (commonController) {
      commonController.HideCarView();
    }
    if (rankView) {
      rankView.Init();
    }
  }

  /// <summary>
  /// Ignored while the online rank panel is open. If either shop panel sits at its slid-in offset,
  /// only the panels close. Otherwise the list is marked unloaded so the next visit fetches it
  /// again, and the main scene loads 0.1 s later.
  /// </summary>
  public override void Back(GameObject button) {
    if (awardRankView != null) {
      return;
    }
    if (rankView.titleBar.panelN2OShop.positionOffSetIn == rankView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset ||
        rankView.titleBar.panelCoinShop.positionOffSetIn == rankView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset) {
      rankView.titleBar.HideAllPanels();
    } else {
      AwardRankManager.IsLoaded = false;
      rankView.MoveOut();
      Invoke("BackInvoke", 0.1f);
    }
  }
  protected void BackInvoke() {
    Application.LoadLevel("MainScene");
  }

  /// <summary>
  /// Keeps one instance in the static field. The first call instantiates the prefab, whose Awake
  /// runs before Init. Later calls re-initialise, refresh the items through Resume and reactivate
  /// the object.
  /// </summary>
  public static void Create(CommonController commonController) {
    if (instance == null) {
      GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/View/ViewAwardRank"));
      instance = obj.GetComponent<AwardRankController>();
      instance.Init(commonController);
    } else {
      instance.Init(commonController);
      instance.rankView.Resume();
      instance.gameObject.SetActive(true);
    }
  }
}
