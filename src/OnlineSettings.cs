/*
 * UserID is null until one is saved; ServerUrl falls back to a local address when no server_url
 * preference is set.
 */
using UnityEngine;

public class OnlineSettings {
  public static string UserID {
    get { return PlayerPrefs.HasKey("user_id") ? PlayerPrefs.GetString("user_id") : null; }
    set { PlayerPrefs.SetString("user_id", value); }
  }

  public static string ServerUrl {
    get { return PlayerPrefs.GetString("server_url", "http://127.0.0.1:8090/"); }
  }
}
