/*
 * A lazily created singleton turns each request method into a coroutine. Each request is filled
 * with the saved user id and other settings, then posted. The coroutine waits up to five seconds,
 * parses the reply into the expected response type and calls the callback once.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using fastJSON;

/// <summary>
/// Posts the game's requests as JSON to the server that OnlineSettings names and calls back on the
/// game's frame with (request, response, error): 0 success, 1 server not reached, 2 no readable
/// answer in time.
/// </summary>
public class OnlineController : MonoBehaviour {
  private const float TIMEOUT = 5f;
  private static OnlineController instance;

  public static OnlineController Instance {
    get {
      // The object is created on first access and kept across loads, so running coroutines survive
      // scene changes.
      if (instance == null) {
        GameObject obj = new GameObject("OnlineController");
        DontDestroyOnLoad(obj);
        instance = obj.AddComponent<OnlineController>();
      }
      return instance;
    }
  }

  public void ListAwardRank(Constant.VoidObjectDelegate callback) {
    var request = new RequestAwardRank();
    request.userId = OnlineSettings.UserID;
    Post<ResponseAwardRank>("match/list", request, callback);
  }

  public void ListAwardRankUpdate(Constant.VoidObjectDelegate callback) {
    var request = new RequestAwardRankUpdate();
    request.userUpdateReq = new RequestUserUpdate();
    request.userUpdateReq.userId = OnlineSettings.UserID;
    request.userUpdateReq.nickName = GameSettings.HeroName;
    Post<ResponseAwardRankUpdate>("match/list_user", request, callback);
  }

  public void GetMatchStartInfo(Constant.VoidObjectDelegate callback) {
    var request = new RequestAIInfo();
    request.userId = OnlineSettings.UserID;
    // CurrentEntity is read without a null check, so a current match must be set before this is
    // called.
    request.matchId = AwardRankManager.CurrentEntity.matchId;
    Post<ResponseAIInfo>("match/start", request, callback);
  }

  public void UploadGetAwardInfo(Constant.VoidObjectDelegate callback) {
    var request = new RequestUploadAwardInfo();
    request.userId = OnlineSettings.UserID;
    // Without a current match, matchId is left unset in the request.
    if (AwardRankManager.CurrentEntity != null) {
      request.matchId = AwardRankManager.CurrentEntity.matchId;
    }
    request.nickName = GameSettings.HeroName;
    request.realName = GameSettings.RealName;
    request.phoneNumber = GameSettings.PhoneNumber;
    Post<ResponseQueryBase>("award/upload", request, callback);
  }

  public void OnUpdateUserInfoCallback(RequestUserUpdate request, ResponseUserUpdate response) {
    // Only a successful reply with a non-empty id replaces the saved user id; null or failed
    // replies keep the old one.
    if (response != null && response.status == 0 && !string.IsNullOrEmpty(response.userId)) {
      OnlineSettings.UserID = response.userId;
    }
  }

  public void ShowErrorMessage(int error, GameObject go, UIEventListener.VoidDelegate confirm = null, UIEventListener.VoidDelegate cancel = null) {
    ComponentConstant.CreateDialog(null, go.GetComponent<AbstractController>(), i18n.GetString(658), GetOnlineErrorMsg(error), confirm, cancel);
  }

  public string GetOnlineErrorMsg(int error) {
    switch (error) {
      case 1: return i18n.GetString(650);
      case 2: return i18n.GetString(651);
      case 3: return i18n.GetString(652);
      case 10: return i18n.GetString(653);
      case 11: return i18n.GetString(654);
      case 12: return i18n.GetString(655);
      case 13: return i18n.GetString(656);
      // Codes without their own string, such as 5, are formatted into the generic message.
      default: return string.Format(i18n.GetString(657), error);
    }
  }

  private void Post<T>(string path, object request, Constant.VoidObjectDelegate callback) where T : ResponseQueryBase {
    StartCoroutine(DoPost<T>(path, request, callback));
  }

  // The timeout runs on real time: game time may be paused or stepped faster than the network.
  private IEnumerator DoPost<T>(string path, object request, Constant.VoidObjectDelegate callback) where T : ResponseQueryBase {
    // The body is the request as UTF-8 JSON; giving WWW a body makes it send a POST.
    var www = new WWW(OnlineSettings.ServerUrl + path, Encoding.UTF8.GetBytes(JSON.ToJSON(request)));
    var watch = Stopwatch.StartNew();
    // Polls once a frame until the download finishes or five seconds of real time pass.
    while (!www.isDone && watch.Elapsed.TotalSeconds < TIMEOUT) {
      yield return null;
    }
    T response = null;
    int error = 2;
    // A transport error gives 1; a timeout leaves error at 2 with a null response.
    if (www.isDone && www.error != null) {
      error = 1;
    } else if (www.isDone) {
      try {
        response = JSON.ToObject<T>(www.text);
      } catch (Exception) {
      }
      // A reply that fails to parse or has no status also counts as 2 and is passed on as null.
      if (response != null && response.status != null) {
        error = 0;
      } else {
        response = null;
      }
    }
    // Called exactly once per request, on the main thread, with the original request object.
    callback(request, response, error);
  }
}
