/*
 * Game-over popup that fills its time labels from stored strings, asks the native side to show an
 * ad, and sends Home and Restart to the GameMenuScript on _goGameMenu. Each button plays the click
 * sound when "Sfx" is 0, stores the matching callBack and then closes the screen manager. The
 * GameMenuScript call therefore happens only once the exit animation completes.
 */
using UnityEngine;

public class GameOverPop : GUIItemsManager 
{
	public GameObject _goGameMenu;
	
	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	
	public AudioClip _audPopUp;
	void Start()
	{
		DataHandlerScript.SetData("AndroidScreenNo",4);
		Init();
		// Labels are searched one level below each direct child, so only grandchildren named
		// txtBestTime, TxtMin or TxtSec are filled.
		foreach(Transform child in transform)
		{
			GameObject go=child.gameObject;
			foreach(Transform child1 in go.transform)
			{
				GameObject t=child1.gameObject;
				if(t.name == "txtBestTime")
				{
					t.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("BestTimeTxt");
				}
				if(t.name=="TxtMin")
				{
					t.GetComponent<GUIText>().material.color = Color.white;
					t.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("CurrentTimeMinutes");
				}
				if(t.name=="TxtSec")
				{
					t.GetComponent<GUIText>().text=DataHandlerScript.GetDataString("CurrentTimeSeconds");
				}
			}
			
		}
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
			else  if(item.name == "BtnRestart")
			{
				if(DataHandlerScript.GetDataInt("Sfx")==0)
				{
					AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
				}
				callBack=OnRestartBtnClick;
				_screenManager.closeScreenManager();
			}
		}
	}
	public override void OnExitAnimationCompleted()
	{
		callBack();
	}
	void OnHomeBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().onHomeBtnClick();
	}
	void OnRestartBtnClick()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnRestartBtnClick();
	}	
}
