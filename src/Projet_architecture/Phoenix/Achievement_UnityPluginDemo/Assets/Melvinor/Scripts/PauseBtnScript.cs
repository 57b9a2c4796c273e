/*
 * In-game pause button that records screen number 1 under "AndroidScreenNo" and loads the pause
 * popup on click. After the exit animation it calls PausePopUp on the GameMenuScript of
 * _goGameMenu.
 */
using UnityEngine;

public class PauseBtnScript : GUIItemsManager 
{
	public GameObject _goGameMenu;
	bool mbCallBack;
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	void Start()
	{
		DataHandlerScript.SetData("AndroidScreenNo",1);
		mbCallBack=false;
	Init();
		setAsTabButton("PauseBtnItem");
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			Debug.Log("----- In Derived class event handle : "+item.name);
			if(item.name == "PauseBtnItem")
			{
				onPauseBtnClick();
			}
		}
	}
	public override void OnExitAnimationCompleted()
	{
		// Exit animations that finish before any pause click find mbCallBack false and do nothing.
		if(mbCallBack && callBack!=null)
		{
			callBack();
		}
	}
	
	
	public void onPauseBtnClick()
	{
		setTabButtonActive(0,true);
		_screenManager.LoadScreen("PausePop");
		callBack=PausePop;
		mbCallBack=true;
	}
	
	void PausePop()
	{
	
		_goGameMenu.GetComponent<GameMenuScript>().PausePopUp();
	}
	
}
