/*
 * Pause popup that records screen number 4 under "AndroidScreenNo", requests an ad, and offers
 * Home, Resume and Replay. Each button plays the click sound when "Sfx" is 0 and sets callBack
 * before starting the screen change, so the matching GameMenuScript call runs from
 * OnExitAnimationCompleted. Resume loads the PauseBtn screen, while Home and Replay close the
 * screen manager.
 */
using UnityEngine;

public class PausePopUpScript : GUIItemsManager 
{
	public GameObject _goGameMenu;
	
	public delegate void callBackDelegate();
	
	public callBackDelegate callBack;

	public AudioClip _audPopUp;
	void Start()
	{
			DataHandlerScript.SetData("AndroidScreenNo",4);
		Init();
		setAsTabButton("BtnResume");
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.eEXTERNAL_REQ_SHOW_AD, string.Empty);
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			Debug.Log("----- In Derived class event handle : "+item.name);
			if(item.name == "BtnHome")
			{
				if(DataHandlerScript.GetDataInt("Sfx")==0)
				{
					AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
				}
				callBack=OnHomeBtnClick;
				_screenManager.closeScreenManager();
			}
			else  if(item.name == "BtnResume")
			{
				
				if(DataHandlerScript.GetDataInt("Sfx")==0)
				{
					AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
				}
				// Index 0 is BtnResume, the only tab button registered in Start.
				setTabButtonActive(0,true);
				callBack=OnResumeBtnClick;
				_screenManager.LoadScreen("PauseBtn");
			}
			else if(item.name == "BtnReplay")
			{
				
				if(DataHandlerScript.GetDataInt("Sfx")==0)
				{
					AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
				}
				setTabButtonActive(0,true);
				callBack=OnRestartBtnClick;
				_screenManager.closeScreenManager();
			}
			}
	}
	public override void OnExitAnimationCompleted()
	{
		callBack();
	}
	public void OnHomeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().onHomeBtnClick();
	}
	void OnRestartBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnRestartBtnClick();
	}
	void OnResumeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnResumeBtnClick();
	}

}
