/*
 * Scene-wide handler that plays a rewarded video and pays 300 coins or 3 N2O, depending on which
 * button started it; the live component is reached through the static instance.
 */
using UnityEngine;

public class CommonSceneAdsHandler : MonoBehaviour
{
	public static CommonSceneAdsHandler instance;
	public UIEventListener.VoidDelegate delRefresh;
	
	private int awardType = 0; //1 coin 2 n2o
	
	void Awake ()
	{
		instance = this;
	}
	
	void OnDestroy ()
	{
		instance = null;
	}
	
	public void OnVideoConfirm (GameObject go)
	{
		if (PlatformUtil.QX_HasVideo ()) {
			PlatformUtil.QX_ShowVideo (OnVideoClosed);

			GameSettings.VideoAdsCount++;
		}
		awardType = 1;
		
	}
	
	public void OnFreeN2OConfirm(GameObject go)
	{
		if (PlatformUtil.QX_HasVideo ()) {
			PlatformUtil.QX_ShowVideo (OnVideoClosed);
			GameSettings.VideoAdsCount++;
		}
		awardType = 2;
	}
	
	/// <summary>
	/// Only the exact string true grants a reward, and any award type other than 1 pays N2O.
	/// delRefresh is called either way and must be set beforehand.
	/// </summary>
	public void OnVideoClosed (string msg)
	{
		Debug.Log ("OnVideoClosed:" + msg);
		if (msg.Equals ("true")) {
			if (awardType == 1)
			{
				ToastWidget.Toast ("get 300 coins ");
				GameSettings.AddCountCoin (300);
			}
			else
			{
				ToastWidget.Toast ("get 3 N2Os ");
				GameSettings.AddCountN2O (3);
			}
		}
		
		delRefresh (null);
	}
}
