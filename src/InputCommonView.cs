/*
 * Runs a dialog that collects a nickname, real name and phone number, validates them, saves them
 * to GameSettings and can upload them. InputCommonController points delConfirm and delClose at
 * DelConfirmAdditional in its Awake, and Start binds those to the buttons. InitDialog stores the
 * caller's IntDelegate and fills the fields, using localized placeholders for empty values. A
 * valid confirm either closes at once or shows the waiting panel until OnRequestCallback. The
 * caller's delegate receives (null, type, true) on success and (null, type, false) on cancel.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;
using fastJSON;

public class InputCommonView : AbstractView {

	private InputCommonController inputCommonController;

	private CommonController commonController;

	public UITexture mask;
	public GameObject panMain;
	public UILabel title, content, error;
	public LabelButtonWidget btnConfirm, btnClose;
	public GameObject inputNickName, inputRelName, inputPhoneNumber;
	public UILabel inputNick, inputName, inputPhone;
	public UISprite spriteNickCheck, spriteNameCheck, spritePhoneCheck;
	public GameObject panWaiting;

	/// <summary>
	/// Cleared by DisableScale; the controller reads it through ScaleAble to decide between a
	/// tweened close and an immediate one.
	/// </summary>
	private bool scaleAble = true;

	public UIEventListener.VoidDelegate delConfirm, delClose;
	public UIEventListener.IntDelegate delConfirmAdditional;

	private string nickName, relName, phoneNumber;
	private bool nickCheck, nameCheck, phoneCheck;

	private string nickDefault, nameDefault, phoneDefault;
	private int type;

	private bool needUpload;


	/// <summary>
	/// Each check flag makes its field required. Without the flag, the field may be left blank or
	/// on its placeholder, but any other text must still be valid.
	/// </summary>
	public void InitDialog (CommonController commonController, string title, string hint, string nickName, string relName, string phoneNumber,
	                        bool nickCheck, bool nameCheck, bool phoneCheck, bool needUpload, int type, UIEventListener.IntDelegate delConfirm) {

		this.commonController = commonController;

		nickDefault = i18n.GetString (30);
		nameDefault = i18n.GetString (31);
		phoneDefault = i18n.GetString (32);

		this.type = type;
		content.text = hint;
		this.title.text = title;

		if (string.IsNullOrEmpty (nickName)) {
			this.nickName = nickDefault;
		} else {
			this.nickName = nickName;
		}
		
		if (string.IsNullOrEmpty (relName)) {
			this.relName = nameDefault;
		} else {
			this.relName = relName;
		}

		if (string.IsNullOrEmpty (phoneNumber)) {
			this.phoneNumber = phoneDefault;
		} else {
			this.phoneNumber = phoneNumber;
		}

		this.nickCheck = nickCheck;
		this.nameCheck = nameCheck;
		this.phoneCheck = phoneCheck;

		this.needUpload = needUpload;

		delConfirmAdditional = delConfirm;

		// Invoke runs on scaled time, so with timeScale at 0 the controller's delayed close would
		// never fire. Disabling scale makes Close remove the dialog immediately.
		if (Time.timeScale < 1) {
			DisableScale();
		}

		ShowInfo ();
	}

	private void ShowInfo () {

		// This relies on child label order: [0] is the caption, [1] the value and [2] the extra
		// text. Each input needs at least three labels.
		UILabel[] nickInfos = inputNickName.GetComponentsInChildren<UILabel> ();
		if (nickCheck) {
			nickInfos [0].text = i18n.GetString (36);
		} else {
			nickInfos [0].text = i18n.GetString (33);
		}
		if (nickName != null && nickName != string.Empty) {
			nickInfos [1].text = nickName;
		}
		nickInfos [2].text = i18n.GetString (39);



		UILabel[] nameInfos = inputRelName.GetComponentsInChildren<UILabel> ();
		if (nameCheck) {
			nameInfos [0].text = i18n.GetString (37);
		} else {
			nameInfos [0].text = i18n.GetString (34);
		}
		if (relName != null && relName != string.Empty) {
			nameInfos [1].text = relName;
		}
		nameInfos [2].text = i18n.GetString (40);



		UILabel[] phoneInfos = inputPhoneNumber.GetComponentsInChildren<UILabel> ();
		if (phoneCheck) {
			phoneInfos [0].text = i18n.GetString (38);
		} else {
			phoneInfos [0].text = i18n.GetString (35);
		}
		if (phoneNumber != null && phoneNumber != string.Empty) {
			phoneInfos [1].text = phoneNumber;
		}
		phoneInfos [2].text = i18n.GetString (41);
	}

	public void DisableScale () {
        panMain.GetComponent<SwitchScaleWidget>().scaleAble = false;
        
		scaleAble = false;
	}

	private void Start () {

		inputCommonController = GetComponent<InputCommonController>();
	
		btnConfirm.SetDelegate (delConfirm);
		btnClose.SetDelegate (delClose);
	}


	public void OnNickNameCheck() {
	}

	public void OnRealNameCheck() {
	}

	public void OnPhoneNumberCheck() {
	}
	public bool isPhoneNumber(string phone) 
	{
		// Accepts exactly 11 digits that start with 1 followed by 3, 5 or 8: "15000000000"
		// matches, but "12000000000" fails on its second digit.
		Regex mobileRegex = new Regex(@"^[1][358]\d{9}$");
		if (mobileRegex.IsMatch(phone))
		{
			return true;
		}
		return false;
	}


	// Event from OnClick
	public void DelConfirmAdditional(GameObject button, bool confirm) {
		if (confirm) {

			bool error = false;
			
			if( nickCheck ){
				if (!string.IsNullOrEmpty (inputNick.text) && InvalidNames.isValidName(inputNick.text) && !inputNick.text.Equals(nickDefault)) {
					spriteNickCheck.gameObject.SetActive(false);
				} else {
					spriteNickCheck.gameObject.SetActive(true);
					error = true;
				}
			}else{
				if(!string.IsNullOrEmpty(inputNick.text)&& !InvalidNames.isValidName(inputNick.text)&&!inputNick.text.Equals(nickDefault)){
					spriteNickCheck.gameObject.SetActive(true);
					error = true;
				}else{
					spriteNickCheck.gameObject.SetActive(false);
				}
			}

			if(nameCheck){
				if (!string.IsNullOrEmpty (inputName.text) && InvalidNames.isValidName(inputName.text) && !inputName.text.Equals(nameDefault)) {
					spriteNameCheck.gameObject.SetActive(false);
				} else {
					spriteNameCheck.gameObject.SetActive(true);
					error = true;
				}
			}else{
				if(!string.IsNullOrEmpty(inputName.text)&& !InvalidNames.isValidName(inputName.text)&&!inputName.text.Equals(nameDefault)){
					spriteNameCheck.gameObject.SetActive(true);
					error = true;
				}else{
					spriteNameCheck.gameObject.SetActive(false);
				}
			}
						


			if( phoneCheck){
				if (!string.IsNullOrEmpty (inputPhone.text)&& isPhoneNumber(inputPhone.text) && !inputPhone.text.Equals(phoneDefault)) {
					spritePhoneCheck.gameObject.SetActive(false);
				} else {
					spritePhoneCheck.gameObject.SetActive(true);
					error = true;
				}
			}else{
				if (!string.IsNullOrEmpty (inputPhone.text)&& !isPhoneNumber(inputPhone.text) && !inputPhone.text.Equals(phoneDefault)) {
					spritePhoneCheck.gameObject.SetActive(true);
					error = true;
				}else{
					spritePhoneCheck.gameObject.SetActive(false);
				}
			}
			
			// With any error the dialog stays open and nothing is saved.
			if( error ){
				this.error.text = i18n.GetString (212);
				this.error.gameObject.SetActive(true);
			}else{
				this.error.gameObject.SetActive(false);
				
				
				// Text still equal to the placeholder is stored as an empty string.
				if (!inputNick.text.Equals (nickDefault)) {
					nickName = inputNick.text;
				}else {
					nickName = string.Empty;
				}

				if (!inputName.text.Equals (nameDefault)) {
					relName = inputName.text;
				}else {
					relName = string.Empty;
				}

				if (!inputPhone.text.Equals (phoneDefault)) {
					phoneNumber = inputPhone.text;
				}else {
					phoneNumber = string.Empty;
				}

				// The settings are written before any upload, and nothing here reverts them if the
				// upload then fails.
				GameSettings.HeroName = nickName;
				GameSettings.RealName = relName;
				GameSettings.PhoneNumber = phoneNumber; 
				
				
				// The waiting panel stays up until OnRequestCallback hides it.
				panWaiting.SetActive(true);
				if (needUpload) {
					OnlineController.Instance.UploadGetAwardInfo (OnRequestCallback);
				} else {
					inputCommonController.Close();

					if (delConfirmAdditional != null) {
						delConfirmAdditional(null, type, true);
					}
				}
			}
			
		} else {
			// Only the cancel path re-enables the level view that the controller disabled in
			// Awake.
			inputCommonController.EnableLevelView();
			
			inputCommonController.Close();
			
			if (delConfirmAdditional != null) {
				delConfirmAdditional(null, type, false);
			}
		}
		
	}

	/// <summary>
	/// Codes 1 and 2 show that code's message and reveal the close button. For code 0, a nonzero
	/// response status is used as the error code: a status of 5 shows message 5 and keeps the
	/// dialog open. Only a real 0 closes the dialog and reports success.
	/// </summary>
	protected void OnRequestCallback (object request, object response, int error) {
		
		ResponseQueryBase resp = response as ResponseQueryBase;
		
		panWaiting.SetActive (false);
		
		if (error == 1) {
			this.error.text = OnlineController.Instance.GetOnlineErrorMsg(error);
			this.error.gameObject.SetActive(true);
			btnClose.gameObject.SetActive (true);
		} else if (error == 2) {
			
			this.error.text = OnlineController.Instance.GetOnlineErrorMsg(error);
			this.error.gameObject.SetActive(true);
			btnClose.gameObject.SetActive (true);
			
		} else {
			
			if (error == 0) {
				if (resp.status.Value != 0) {
					error = resp.status.Value;
				}
			}

			if (error == 0) {
				
				this.error.gameObject.SetActive(false);
				
				
				inputCommonController.Close();

				if (delConfirmAdditional != null) {
					delConfirmAdditional(null, type, true);
				}
				
				
			} else {
				
				this.error.gameObject.SetActive(true);
				btnClose.gameObject.SetActive (true);
				this.error.text = OnlineController.Instance.GetOnlineErrorMsg(error);
			}
			
		}
		
	}

	/// <summary>
	/// Each call adds a new TweenAlpha that fades the whole dialog out over 0.2 s while
	/// SwitchScaleWidget scales the main panel out.
	/// </summary>
	public void MoveOut(){
		panMain.GetComponent<SwitchScaleWidget> ().Out ();
		TweenAlpha alpha = gameObject.AddComponent<TweenAlpha> ();
		alpha.from = 1;
		alpha.to = 0;
		alpha.duration = 0.2f;
		alpha.method = UITweener.Method.EaseOut;
	}

	public CommonController CommonController {
		get {
			return commonController;
		}
	}

	public bool ScaleAble {

		get {
			return scaleAble;
		}
	}

}
