/*
 * Credits popup whose back button plays the click sound when "Sfx" is 0 and loads the options
 * screen. The callback that runs after the exit animation does nothing.
 */
using UnityEngine;

public class CreditsPopUp : GUIItemsManager 
{

	public delegate void callBackDelegate();
	public callBackDelegate callBack;
	public AudioClip _audPopUp;
	void Start()
	{
		Init();
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			Debug.Log("----- In Derived class event handle : "+item.name);
			
			if(item.name == "BtnBack")
			{
				if(DataHandlerScript.GetDataInt("Sfx")==0)
				{
					AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
				}
				_screenManager.LoadScreen("OptionScreen");
				callBack=PausePop;
			}
		}
	}
	
	public override void OnExitAnimationCompleted()
	{
		callBack();
	}
	void PausePop()
	{
	}
}
