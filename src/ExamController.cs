/*
 * Drives the exam screen: it wires its own handlers into ExamView's delegates, turns horizontal
 * swipes into page changes, and leads to car selection, the main scene or a video reward. One
 * instance is kept in a static field and reused by Create, which calls Init each time. The current
 * page index lives in GameSettings, and the view reads it after each change.
 */
using System;
using UnityEngine;

public class ExamController : AbstractController
{
	private ExamView examView;

	private string sceneNameCurrent;

	private int chapterIdNew = -1;

	private float posClickXBegin;
	private float posClickXEnd;
	private float posMaxY;
	private bool isBegin;

	private CommonController commonController;
	private static ExamController instance;

	void Awake ()
	{
		examView = GetComponent<ExamView> ();
		examView.delSelectPrev = SelectPrev;
		examView.delSelectNext = SelectNext;
		examView.delShowCarSelect = ShowDetail;
		examView.delBack = Back;
		examView.commonController = commonController;
		
		examView.delFreeCoins = OnVideoButtonClicked;

		// Touches or clicks at or above five sixths of the screen height are not treated as
		// swipes.
		posMaxY = 0.8333333f * Screen.height;
	}
	
	
	private void ShowDetail (GameObject btn)
	{	
		ShowCarSelectInvoke();
	} 

	void Start ()
	{
		PushView (this);
		examView.SetNeededController (this,commonController);
	}

	public override void Update ()
	{
		base.Update ();
		if (examView.IsMoveable) {
			CheckUpdateLevelPageIndex ();
		} else {
			// Clearing isBegin while the view is locked keeps a press that started then from
			// completing a swipe later.
			isBegin = false;
		}
	}

	#region moving checker
	private void CheckUpdateLevelPageIndex ()
	{
		if (Input.touchCount == 1) {
			if (Input.GetTouch (0).position.y < posMaxY) {
				if (Input.GetTouch (0).phase == TouchPhase.Began) {
					posClickXBegin = Input.GetTouch (0).position.x;
					isBegin = true;
				} else if (Input.GetTouch (0).phase == TouchPhase.Ended && isBegin) {
					posClickXEnd = Input.GetTouch (0).position.x;
					isBegin = false;
				}
			}
		}
		if (Input.GetMouseButton (0) && Input.mousePosition.y < posMaxY) {
			if (Input.GetMouseButtonDown (0)) {
				posClickXBegin = Input.mousePosition.x;
				isBegin = true;
			}
		} else if (Input.GetMouseButtonUp (0) && isBegin) {
			posClickXEnd = Input.mousePosition.x;
			isBegin = false;			
		}
		
		// Zero doubles as the unset marker, so a press or release exactly at x 0 never completes a
		// swipe. With ratioWidth 1, a press at 300 and a release at 450 travel 150, which is
		// beyond 100, so the screen moves to the previous page.
		if (posClickXBegin != 0 && posClickXEnd != 0) {
			float absDistance = Math.Abs (posClickXEnd - posClickXBegin);
			if (absDistance > 100 * Constant.ratioWidth) {
				if (posClickXEnd > posClickXBegin) {
					SelectPrevPage ((int?)absDistance);		
					Debug.Log("absDistance : "+absDistance);	
				} else
					SelectNextPage ((int?)absDistance);
			}			
			posClickXBegin = 0;
			posClickXEnd = 0;
		}
	}

	void SelectPrev (GameObject button)
	{
		SelectPrevPage (null);
	}

	void SelectNext (GameObject button)
	{
		SelectNextPage (null);
	}

	//välj tidigare sida
	private void SelectPrevPage (int? distance)
	{
		GameSettings.SubIndexExamPage ();
		examView.StartUpdateLevelPageIndex (1, distance);
	}

	//välj nästa sida
	private void SelectNextPage (int? distance)
	{
		GameSettings.AddIndexExamPage ();
		examView.StartUpdateLevelPageIndex (-1, distance);
	}
	#endregion

	

	#region panel control 

	private void ShowCarSelect (GameObject button)
	{
		UMengConstant.CheckFirstClickCar ();
		// Waits one second before leaving; ShowDetail skips this delay.
		Invoke ("ShowCarSelectInvoke", 1f);
	}
	
	protected void ShowCarSelectInvoke ()
	{
		CarController.entry = 2;
		CarView.entry = 0;
		AudioUtil.PlaySoundEffect (examView.soundContinue);
		SceneConstant.ReplaceScene (this, 2, 1);
	}

	#endregion
	
	public void Init(CommonController controller)
	{
		commonController = controller;
		if(commonController)
			commonController.HideCarView();
		examView.Init();
	}
	
	public override void Back (GameObject button)
	{
		// If either shop panel sits at its shown offset, Back closes the panels instead of leaving
		// the screen.
		if (examView.titleBar.panelN2OShop.positionOffSetIn == examView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset || examView.titleBar.panelCoinShop.positionOffSetIn==examView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset) {
			examView.titleBar.HideAllPanels ();
		} else {
			Invoke("BackInvoke",0.1f);
			examView.MoveOut ();
		}
	}
	
	protected void BackInvoke()
	{
		Application.LoadLevel("MainScene");
	}
	
	public static void Create(CommonController commonController)
	{
		if(instance == null){
			// Instantiate runs Awake of the active prefab before returning, so examView is set
			// when Init is called.
			GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/View/ViewExam"));
			instance = obj.GetComponent<ExamController>();
			instance.Init(commonController);
		}
		else{
			instance.Init(commonController);
			instance.examView.Resume();
			instance.gameObject.SetActive(true);
		}
	}
	
	private void OnVideoButtonClicked(GameObject go)
	{
		// Points the ad handler's refresh at this view so the title bar and video button update
		// after the video; the dialog text is formatted with 300, the coin reward.
		CommonSceneAdsHandler.instance.delRefresh = examView.Refresh;
		ComponentConstant.CreateDialog (null, this, i18n.GetString (45), string.Format (i18n.GetString (46), 300), CommonSceneAdsHandler.instance.OnVideoConfirm, null);
	}
	
}
