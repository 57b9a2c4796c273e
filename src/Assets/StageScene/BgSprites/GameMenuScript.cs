/*
 * Runs the in-game timer and the popups. Update adds frame time while mbPause is false, and
 * SetTime turns the total into two-digit minute and second labels. Escape reads "AndroidScreenNo"
 * from PlayerPrefs to choose what to do. One screen manager is made on first need and shared by
 * every popup. Each popup is reached by its index in _GUIItmManagerArr and given a link back to
 * this menu. Button handlers pause or resume the timer and pass the action on to
 * GameHandlerScript.
 */
using UnityEngine;


public class GameMenuScript : MonoBehaviour {
	
	public GameObject _goScreenManagerPrefab;
	public GameObject _goSpriteManagerNumberStrip;
	
	public GameObject _goGameHandler;
	public GameObject _goInAppHandler;
	
	private GameObject mgoScreenManager;
	
	/// <summary>
	/// Separate labels for minutes and seconds, rebuilt by LoadLabel.
	/// </summary>
	private CLabelAtlas mlblTimeMinute,mlblTimeSeconds;
	private float mfTimeSeconds;
	private float mfTimeMinutes;
	private int miTotalTime;
	/// <summary>
	/// Last screen number read on Escape.
	/// </summary>
	private int AndroidBackIndex;
	public AudioClip _audPopUp;
	public AudioClip _audOwl1;
	public AudioClip _audOwl2;
	
	/// <summary>
	/// While true, Update stops the timer.
	/// </summary>
	private bool mbPause=true;
	// Use this for initialization
	void Start () {
	}
	
	public void Load()
	{
		LoadLabel();
	}
	/// <summary>
	/// Screen number 2 makes a later Escape reload GameplayScene. Both branches link the options
	/// popup at index 3.
	/// </summary>
	public void LoadOptions()
	{
		DataHandlerScript.SetData("AndroidScreenNo",2);
		mbPause=true;
		if(mgoScreenManager==null)
		{
			mgoScreenManager=(GameObject)Instantiate(_goScreenManagerPrefab,_goScreenManagerPrefab.transform.position,_goScreenManagerPrefab.transform.rotation);
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("OptionScreen");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[3].GetComponent<OptionsPop>()._goGameMenu=gameObject;
		}
		else
		{
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("OptionScreen");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[3].GetComponent<OptionsPop>()._goGameMenu=gameObject;
		}
	}
	
	/// <summary>
	/// Sets the BuyOnMainMenu flag to 1; OnBuyPopUp sets it back to 0.
	/// </summary>
	public void LoadShop()
	{
		mbPause=true;
		if(mgoScreenManager==null)
		{
			mgoScreenManager=(GameObject)Instantiate(_goScreenManagerPrefab,_goScreenManagerPrefab.transform.position,_goScreenManagerPrefab.transform.rotation);
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("BuyPopUp");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>()._goGameMenu=gameObject;
		}
		else
		{
			mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("BuyPopUp");
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>()._goGameMenu=gameObject;
		}
		DataHandlerScript.SetData("BuyOnMainMenu",1);
	}
	public void LoadTimer()
	{
		mbPause=false;
		LoadPauseBtn();
	}
	
	/// <summary>
	/// Stops the timer. The screen manager is closed only when its current screen index is 0.
	/// </summary>
	public void BeforeTimer()
	{
		mbPause=true;
		if(mgoScreenManager!=null)
		{
			if(mgoScreenManager.GetComponent<ScreenManager>().GetCurrentScreenIndex()==0)
					mgoScreenManager.GetComponent<ScreenManager>().closeScreenManager();
		}
	}
	
	
	/// <summary>
	/// Old labels are destroyed first, so repeated loads and restarts do not stack labels. The
	/// counters are also zeroed and the timer restarted.
	/// </summary>
	void LoadLabel()
	{
		if(mlblTimeMinute)
		{
			mlblTimeMinute.destroyLabel();
			Destroy(mlblTimeMinute.gameObject);
		}
		if(mlblTimeSeconds)
		{
			mlblTimeSeconds.destroyLabel();
			Destroy(mlblTimeSeconds.gameObject);
		}
		
		mfTimeMinutes=0;
		mfTimeSeconds=0;
		mbPause=false;
		mlblTimeMinute=CLabelAtlas.create(string.Empty,_goSpriteManagerNumberStrip.GetComponent<LinkedSpriteManager>(),_goSpriteManagerNumberStrip.GetComponent<SpriteAtlasDataHandler>(),"white_numberstrip.png",2,CLabelAtlas.LabelTextAlignment.eAlignLeft);
		mlblTimeMinute.setPosition(new Vector3(-0.51f,-4.6f,-3.1f));			
		mlblTimeMinute.setScale(new Vector2(0.2f,0.3f));
		mlblTimeMinute.setString("00");
		
		
		mlblTimeSeconds=CLabelAtlas.create(string.Empty,_goSpriteManagerNumberStrip.GetComponent<LinkedSpriteManager>(),_goSpriteManagerNumberStrip.GetComponent<SpriteAtlasDataHandler>(),"black_numberstrip.png",2,CLabelAtlas.LabelTextAlignment.eAlignLeft);
		mlblTimeSeconds.setPosition(new Vector3(0.03f,-4.6f,-3.1f));			
		mlblTimeSeconds.setScale(new Vector2(0.2f,0.3f));
		mlblTimeSeconds.setString("00");
	}
	void Unload()
	{
		if(mlblTimeMinute)
		{
			mlblTimeMinute.destroyLabel();
			Destroy(mlblTimeMinute.gameObject);
		}
		if(mlblTimeSeconds)
		{
			mlblTimeSeconds.destroyLabel();
			Destroy(mlblTimeSeconds.gameObject);
		}
		
		mfTimeMinutes=0;
		mfTimeSeconds=0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbPause==false)
		{
			// Seconds build up as a float. SetTime rolls them over into minutes.
			mfTimeSeconds+=Time.deltaTime;
			SetTime();
		}
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			AndroidBackIndex=DataHandlerScript.GetDataInt("AndroidScreenNo");
			Debug.Log("android---- "+AndroidBackIndex);
			switch(AndroidBackIndex)
			{
			// Resetting the number to -1 makes another Escape do nothing until some screen sets a
			// number again. Values with no case, -1 among them, are ignored.
			case 0://main
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.E_REQ_LEVEL_ENDED_QUIT,string.Empty,null);
				DataHandlerScript.SetData("AndroidScreenNo",-1);
				break;
			case 1://pause
				DataHandlerScript.SetData("AndroidScreenNo",-1);
				if(mgoScreenManager!=null)
				{
					mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("PausePop");
					PausePopUp();
				}
				mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<PauseBtnScript>().onPauseBtnClick();
				break;
			 
			case 2://resume
				DataHandlerScript.SetData("AndroidScreenNo",-1);
				Application.LoadLevel("GameplayScene");
				break;
			case 3://gameover-menu
					//nothing
				break;
			case 4://option
				break;
			
			}	
		}
		
		
	}
	
	
	
	/// <summary>
	/// Creates the screen manager only once and links the pause button at index 0. Later calls keep
	/// the existing manager.
	/// </summary>
	public void LoadPauseBtn()
	{
		mbPause=false;
		if(mgoScreenManager==null)
		{
			mgoScreenManager=(GameObject)Instantiate(_goScreenManagerPrefab,_goScreenManagerPrefab.transform.position,_goScreenManagerPrefab.transform.rotation);
			mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[0].GetComponent<PauseBtnScript>()._goGameMenu=gameObject;
		}
	}
	
	
	public void PausePopUp()
	{
		// An Sfx value of 0 means sound is on, so the popup clip plays.
		if(DataHandlerScript.GetDataInt("Sfx")==0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
		}
		mbPause=true;
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[1].GetComponent<PausePopUpScript>()._goGameMenu=gameObject;
		
		_goGameHandler.GetComponent<GameHandlerScript>().OnPauseBtnClick();
	}
	
	/// <summary>
	/// Pauses the game, then shows the save-me popup at index 4 with a link back to this menu.
	/// </summary>
	public void OnSaveMe()
	{
		if(DataHandlerScript.GetDataInt("Sfx")==0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
		}
		mbPause=true;
		
		_goGameHandler.GetComponent<GameHandlerScript>().OnPauseBtnClick();
		mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("SaveMePop");
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[4].GetComponent<SaveMeScript>()._goGameMenu=gameObject;
		
	}
	
	public void OnBuyPopUp()
	{
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[5].GetComponent<BuyPopUp>()._goGameMenu=gameObject;
		DataHandlerScript.SetData("BuyOnMainMenu",0);
	}
	
	
	public void OnSaveMeBtnClick()
	{
		
		mbPause=false;
		_goGameHandler.GetComponent<GameHandlerScript>().OnSaveMeClick();
		
		
	}
	
	public void OnSaveMeClose()
	{
		
		_goGameHandler.GetComponent<GameHandlerScript>().OnSaveMeClose();
		
	}
	
	public void OnGameOver()
	{
		// An unset BestTime reads as 0, so any positive time counts as a record the first time.
		if(DataHandlerScript.GetDataInt("BestTime")<miTotalTime)
		{
			DataHandlerScript.SetData("BestTime",miTotalTime);
			DataHandlerScript.SetData("BestTimeTxt",mlblTimeMinute.mString+":"+mlblTimeSeconds.mString);
		}
		
		// The score goes out as "1_" plus the total seconds, for example "1_67".
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.E_REQ_SUBMIT_SCORE,"1_"+miTotalTime,null);
		
		DataHandlerScript.SetData("CurrentTimeMinutes",mlblTimeMinute.mString);
		DataHandlerScript.SetData("CurrentTimeSeconds",mlblTimeSeconds.mString);
		
		// The labels are cleared only after their text has been saved.
		mlblTimeSeconds.setString(string.Empty);
		mlblTimeMinute.setString(string.Empty);
		mbPause=true;
		_goGameHandler.GetComponent<GameHandlerScript>().OnPauseBtnClick();
		mgoScreenManager.GetComponent<ScreenManager>().LoadScreen("GameOverPopUp");
		mgoScreenManager.GetComponent<ScreenManager>()._GUIItmManagerArr[2].GetComponent<GameOverPop>()._goGameMenu=gameObject;	
		if(DataHandlerScript.GetDataInt("Sfx")==0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
		}
	}
	
	public void OnResumeBtnClick()
	{
		mbPause=false;
		_goGameHandler.GetComponent<GameHandlerScript>().OnResumeBtnClick();
	}
	
	/// <summary>
	/// Resets the timer state and labels here before GameHandlerScript rebuilds the player and the
	/// controller.
	/// </summary>
	public void OnRestartBtnClick()
	{
		Unload();
		LoadPauseBtn();
		LoadLabel();
		_goGameHandler.GetComponent<GameHandlerScript>().OnRestartBtnClick();
	}
	
	public void onHomeBtnClick()
	{
		if(DataHandlerScript.GetDataInt("Sfx")==0)
		{
			AudioSource.PlayClipAtPoint(_audPopUp,new Vector3(0,0,0));
		}
		Unload();
		_goGameHandler.GetComponent<GameHandlerScript>().onHomeBtnClick();
		
		
	}
	
	/// <summary>
	/// Example: with minutes at 1 and seconds at 7.8, the labels read "01" and "07", and the total
	/// is (int)(60+7.8) = 67. The local variable first holds whole seconds, then whole minutes.
	/// </summary>
	public void SetTime()
	{
		int min;
		min=(int)mfTimeSeconds;
		// At the rollover the fractional part is dropped. With 60.02 seconds and 1 minute, the
		// labels become "02" and "00".
		if(min>=60)
		{
			mfTimeSeconds=0;
			min=0;
			mfTimeMinutes++;
		}
		
		if(min<10)
		{
			mlblTimeSeconds.setString("0"+min.ToString());
		}
		else
		{
			mlblTimeSeconds.setString(min.ToString());
		}
		
		min=(int)mfTimeMinutes;
		if(min<10)
		{
			mlblTimeMinute.setString("0"+min.ToString());
		}
		else
		{
			mlblTimeMinute.setString(min.ToString());
		}
		
		// Total elapsed time in whole seconds, used as the score and the best-time value.
		miTotalTime= (int)(mfTimeMinutes*60.0f+mfTimeSeconds);
	}
	
}
