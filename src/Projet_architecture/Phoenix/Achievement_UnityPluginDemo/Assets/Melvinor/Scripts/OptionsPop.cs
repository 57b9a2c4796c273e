/*
 * Options popup with paired on/off buttons for music and sound effects, plus back and credits.
 * Each toggle writes "Music" or "Sfx", then SetMusicBtns rereads both keys and shows one button of
 * each pair. A stored 1 goes with music stopped or sound effects muted. The click sound plays only
 * when "Sfx" is 0.
 */
using UnityEngine;

public class OptionsPop : GUIItemsManager 
{
	public GameObject _goGameMenu;

	public delegate void callBackDelegate();
	public callBackDelegate callBack;

	bool mbMusicOn;
	bool mbMusicOff;
	bool mbSfxOn;
	bool mbSfxOff;
	public AudioClip _audPopUp;
	void Start()
	{
		Init();
		setAsTabButton("BtnMusicOff");
		setAsTabButton("BtnMusicOn");
		setAsTabButton("BtnSfxOff");
		setAsTabButton("BtnSfxOn");
		SetMusicBtns();
	}
	void SetMusicBtns()
	{
		if(DataHandlerScript.GetDataInt("Music")==1)
		{
			mbMusicOff=true;
			mbMusicOn=false;
		}
		else
		{
			mbMusicOn=true;
			mbMusicOff=false;
		}
		if(DataHandlerScript.GetDataInt("Sfx")==1)
		{
			mbSfxOn=false;
			mbSfxOff=true;
		}
		else
		{
			mbSfxOn=true;
			mbSfxOff=false;
		}
		// Indices 0–3 follow the order of the four setAsTabButton calls in Start: MusicOff,
		// MusicOn, SfxOff, SfxOn. For example, with "Music" at 1 only BtnMusicOff shows.
		setTabButtonVisible(0,mbMusicOff);
		setTabButtonVisible(1,mbMusicOn);
		setTabButtonVisible(2,mbSfxOff);
		setTabButtonVisible(3,mbSfxOn);
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.ACTIVE)
		{
			Debug.Log("----- In Derived class event handle : "+item.name);
			// The sound is checked before the toggles below, so a click uses the "Sfx" value from
			// before that toggle.
			if(DataHandlerScript.GetDataInt("Sfx")==0)
			{
				AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
			}
			if(item.name == "BtnBack")
			{
				callBack=OnHomeBtnClick;
				_screenManager.closeScreenManager();
			}
			else if(item.name=="BtnMusicOn")
			{
				DataHandlerScript.SetData("Music",1);
				
				Camera.mainCamera.GetComponent<AudioSource>().Stop();
				SetMusicBtns();
			}
			else if(item.name=="BtnMusicOff")
			{
				DataHandlerScript.SetData("Music",0);
				Camera.mainCamera.GetComponent<AudioSource>().Play();
				SetMusicBtns();
			}
			else if(item.name=="BtnSfxOn")
			{
				DataHandlerScript.SetData("Sfx",1);
				SetMusicBtns();
			}
			else if(item.name=="BtnSfxOff")
			{
				DataHandlerScript.SetData("Sfx",0);
				SetMusicBtns();
			}
			else if(item.name=="BtnCredits")
			{
				callBack=CreditsBtnClick;
				_screenManager.LoadScreen("CreditsPopUp");
			}
		}
	}
	public override void OnExitAnimationCompleted()
	{
		callBack();
	}
	void CreditsBtnClick()
	{
	}
	void OnHomeBtnClick()
	{
		Application.LoadLevel("GameplayScene");
	}
	
}
