/*
 * Holds the award-rank list fetched from the server and the index of the page shown, as a lazily
 * created singleton with static slots for the chosen entry and its AI info. GetAwardRank sends one
 * of two requests, depending on whether a user ID exists. Either reply is stored, each entry's
 * award list is sorted, and the reply goes to the single stored callback with any server status
 * turned into the error code. NextPage and PrewPage move the index, wrapping when there are more
 * than three entries and stopping at the ends otherwise.
 */
using UnityEngine;

public class AwardRankManager {  //获取奖励排行榜逻辑外加页码
  private static AwardRankManager instance = null;
  private int currentItem = 0;
  private Constant.VoidObjectDelegate onRequestCallback;
  /// <summary>
  /// Set once a reply holds a non-empty list; AwardRankController.Back clears it to force a fresh
  /// fetch.
  /// </summary>
  public static bool IsLoaded { get; set; }
  private ResponseAwardRank response = null;
  private ResponseUserUpdate user = null;

  public static AwardRankManager Instance {
    get {
      if (instance == null) {
        instance = new AwardRankManager();
      }
      return AwardRankManager.instance;
    }
  }
  /// <summary>
  /// Entry the player acted on; the controller sets it before a purchase, a start or an award
  /// upload.
  /// </summary>
  public static EntityAwardRank CurrentEntity { get; set; }
  public static ResponseAIInfo CurrentAIInfo { get; set; }

  /// <summary>
  /// A transport error is passed on unchanged; with error 0, a non-zero reply status replaces it.
  /// </summary>
  protected void OnAwardRankCallback(object request, object response, int error) {
    this.response = response as ResponseAwardRank;
    if (this.response != null && this.response.matchList != null && this.response.matchList.Count != 0) {
      IsLoaded = true;
      for (int i = 0; i < this.response.matchList.Count; i++) {
        if (this.response.matchList[i] != null) {
          this.response.matchList[i].SortAwardList();
        }
      }
    }
    if (onRequestCallback != null) {
      if (error == 0 && this.response.status.Value != 0) {
        error = this.response.status.Value;
      }
      onRequestCallback(request, response, error);
    }
  }

  /// <summary>
  /// Combined reply: its rank part replaces the stored list, and its user part is handed to
  /// OnlineController together with the user part of the original request. A null reply is
  /// forwarded as is.
  /// </summary>
  protected void OnAwardRankUpdateCallback(object request, object response, int error) {
    if (response != null) {
      this.response = ((ResponseAwardRankUpdate)response).matchQueryRsp;
      this.user = ((ResponseAwardRankUpdate)response).userUpdateRsp;
      OnlineController.Instance.OnUpdateUserInfoCallback(((RequestAwardRankUpdate)request).userUpdateReq, this.user);
      if (this.response != null && this.response.matchList != null && this.response.matchList.Count != 0) {
        IsLoaded = true;
        for (int i = 0; i < this.response.matchList.Count; i++) {
          if (this.response.matchList[i] != null) {
            this.response.matchList[i].SortAwardList();
          }
        }
      }
      if (onRequestCallback != null) {
        if (error == 0 && ((ResponseAwardRankUpdate)response).status != 0) {
          error = ((ResponseAwardRankUpdate)response).status.Value;
        }
        onRequestCallback(request, response, error);
      }
    } else if (onRequestCallback != null) {
      onRequestCallback(request, response, error);
    }
  }

  public void GetAwardRank(Constant.VoidObjectDelegate onRequestCallback) {
    // Only one caller is remembered; a second call before the reply arrives replaces the first
    // callback.
    this.onRequestCallback = onRequestCallback;
    // Without a user ID the combined list-plus-user-update request is used.
    if (OnlineSettings.UserID == null) {
      OnlineController.Instance.ListAwardRankUpdate(new Constant.VoidObjectDelegate(OnAwardRankUpdateCallback));
    } else {
      OnlineController.Instance.ListAwardRank(new Constant.VoidObjectDelegate(OnAwardRankCallback));
    }
  }

  public int GetEntityAwardRankNum() {
    if (response == null || response.matchList == null) {
      return 0;
    }
    return response.matchList.Count;
  }

  public EntityAwardRank GetEntityAwardRank(int index) {
    if (response == null || response.matchList == null || index < 0 || response.matchList.Count <= index) {
      return null;
    }
    return response.matchList[index];
  }

  /// <summary>
  /// Null for an empty list or an index outside it, which ShowDetail treats as nothing to do.
  /// </summary>
  public EntityAwardRank GetCurrentEntity() {
    if (response == null || response.matchList == null || currentItem < 0 || response.matchList.Count <= currentItem) {
      return null;
    }
    return response.matchList[currentItem];
  }

  /// <summary>
  /// Not range-checked here; AwardRankView.RestoreLevelPageIndex clamps it.
  /// </summary>
  public int CurrentItem {
    get {
      return currentItem;
    }
    set {
      currentItem = value;
    }
  }

  /// <summary>
  /// With five entries, index 4 wraps to 0; with three entries, index 2 stays at 2, because 3 &gt;=
  /// 3 and the count is not above 3.
  /// </summary>
  public void NextPage() {
    currentItem++;
    if (currentItem >= GetEntityAwardRankNum()) {
      if (GetEntityAwardRankNum() <= 3) {
        currentItem--;
      } else {
        currentItem = 0;
      }
    }
  }

  /// <summary>
  /// Mirror of NextPage: an empty list pins the index at 0, up to three entries stop at 0, and with
  /// five entries 0 wraps to 4.
  /// </summary>
  public void PrewPage() {
    currentItem--;
    if (currentItem < 0) {
      if (GetEntityAwardRankNum() == 0) {
        currentItem = 0;
      } else if (GetEntityAwardRankNum() <= 3) {
        currentItem++;
      } else {
        currentItem = GetEntityAwardRankNum() - 1;
      }
    }
  }

  /// <summary>
  /// Chooses the opening page in priority order. First comes a finished entry (state 3) whose award
  /// the user can get and has not yet filled in. Then comes the first entry in state 1, then the
  /// first in state 0, and otherwise page 0.
  /// </summary>
  public int GetFitFirstIndex() {
    if (response != null && response.matchList != null) {
      for (int i = 0; i < response.matchList.Count; i++) {
        if (response.matchList[i] != null && response.matchList[i].state == 3 &&
            response.matchList[i].isUserHasAward() &&      // 能获得奖励的奖
            !response.matchList[i].GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo)) {  // 且还没填写过信息
          return i;
        }
      }
      for (int i = 0; i < response.matchList.Count; i++) {
        if (response.matchList[i] != null && response.matchList[i].state == 1) {
          return i;
        }
      }
      for (int i = 0; i < response.matchList.Count; i++) {
        if (response.matchList[i] != null && response.matchList[i].state == 0) {
          return i;
        }
      }
    }
    return 0;
  }
}
