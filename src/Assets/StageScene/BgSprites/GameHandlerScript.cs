/*
 * Drives the switch between the main menu and gameplay. Start reads stored flags and builds the
 * menu. LoadMainMenu and Load create the player and the background controller from prefabs and
 * link them to each other. Button handlers tell the player and the controller first, then destroy
 * both and rebuild whichever state comes next. OnSaveMeClick carries a reduced speed into a new
 * run without resetting the timer. The order matters: the controller's own Unload must run before
 * its object is destroyed, because its layers are separate objects.
 */
using UnityEngine;

public class GameHandlerScript : MonoBehaviour {

	public GameObject _goBGControllerPrefab;
	public GameObject _goPlayerPrefab;
	public GameObject _goGameMenu;
	
	private GameObject mBgController;
	private GameObject mPlayer;
	// Use this for initialization
	void Start () {
		
		// A stored Music value of 1 silences the main camera's audio source.
		if(DataHandlerScript.GetDataInt("Music")==1)
		{
			Camera.mainCamera.audio.Stop();
		}
		// An unset key reads as 0, so only the first launch seeds the life counters and sets the
		// flag.
		if(DataHandlerScript.GetDataInt("IsNotFirstLaunch")!=1)
		{
		DataHandlerScript.SetData("LifeCount","0");
		DataHandlerScript.SetData("LifeCountInt",0);
		DataHandlerScript.SetData("IsNotFirstLaunch",1);
		}
		LoadMainMenu();
	}
	
	public void LoadMainMenu()
	{
		mPlayer=(GameObject)Instantiate(_goPlayerPrefab,_goPlayerPrefab.transform.position,_goPlayerPrefab.transform.rotation);
		mPlayer.GetComponent<PlayerScript>()._goGameHandler=gameObject;
		mPlayer.GetComponent<PlayerScript>().LoadMainMenu();
		
		mBgController=(GameObject)Instantiate(_goBGControllerPrefab,_goBGControllerPrefab.transform.position,_goBGControllerPrefab.transform.rotation);
		mBgController.GetComponent<BGControllerScript>()._goPlayer=mPlayer;
		mBgController.GetComponent<BGControllerScript>().LoadMainMenu();
		// Screen number 0 makes Escape in GameMenuScript send the quit request.
		DataHandlerScript.SetData("AndroidScreenNo",0);
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.E_REQ_MOP_UP_OPEN,string.Empty,null);
	}
	public void Load()
	{
		
		_goGameMenu.GetComponent<GameMenuScript>().Load();
		
		mPlayer=(GameObject)Instantiate(_goPlayerPrefab,_goPlayerPrefab.transform.position,_goPlayerPrefab.transform.rotation);
		
		mBgController=(GameObject)Instantiate(_goBGControllerPrefab,_goBGControllerPrefab.transform.position,_goBGControllerPrefab.transform.rotation);
		// Load runs before _goPlayer is assigned. This works because the controller reads the
		// player only in Update, after the delayed LoadGame has run.
		mBgController.GetComponent<BGControllerScript>().Load();
		mBgController.GetComponent<BGControllerScript>()._goPlayer=mPlayer;
		mPlayer.GetComponent<PlayerScript>()._goGameHandler=gameObject;
		mPlayer.GetComponent<PlayerScript>().LoadGamePlay();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.E_REQ_LEVEL_STARTED,string.Empty,null);
	}
	/// <summary>
	/// Destroys only the player and controller objects. The objects the controller spawned need its
	/// own Unload, called directly or through its restart and home handlers.
	/// </summary>
	void Unload()
	{
		if(mPlayer!=null)
		{
			Destroy(mPlayer);
		}
		
		if(mBgController!=null)
		{
			Destroy(mBgController);
		}
	}
	
	public GameObject getPlayerObj()
	{
		return mPlayer;
	}
	
	public GameObject getBGControllerObj()
	{
		return mBgController;
	}
	
	public GameObject getGameMenuObj()
	{
		return _goGameMenu;
	}
	
	public GameObject getPatternManager()
	{
		return mBgController.GetComponent<BGControllerScript>().getPatternManager();
	}
	
	public void OnGameOver()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnGameOver();
	}
	public void OnSaveMe()
	{
		_goGameMenu.GetComponent<GameMenuScript>().OnSaveMe();
	}
	
	
	public void OnPauseBtnClick()
	{
		mPlayer.GetComponent<PlayerScript>().OnPauseBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnPauseBtnClick();
		
	}
	
	public void OnResumeBtnClick()
	{
		mPlayer.GetComponent<PlayerScript>().OnResumeBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnResumeBtnClick();
	}
	
	/// <summary>
	/// The controller's restart handler already removes its spawned objects. Then both roots are
	/// destroyed and a full new run is loaded.
	/// </summary>
	public void OnRestartBtnClick()
	{
		mPlayer.GetComponent<PlayerScript>().OnRestartBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnRestartBtnClick();
		Unload();
		Load();
	}
	
	public void onHomeBtnClick()
	{
		mPlayer.GetComponent<PlayerScript>().onHomeBtnClick();
		mBgController.GetComponent<BGControllerScript>().onHomeBtnClick();
		Unload();
		LoadMainMenu();
	}
	
	/// <summary>
	/// The controller's layers are removed first, since destroying its object alone would leave
	/// them behind.
	/// </summary>
	public void OnPlayBtnClick()
	{
		mBgController.GetComponent<BGControllerScript>().Unload();
		Unload();
		Load();
	}
	
	/// <summary>
	/// Leaves a new controller with the frozen menu backdrop and no player, then shows the options
	/// screen.
	/// </summary>
	public void OnOptionsBtnClick()
	{
		mBgController.GetComponent<BGControllerScript>().Unload();
		Unload();
		mBgController=(GameObject)Instantiate(_goBGControllerPrefab,_goBGControllerPrefab.transform.position,_goBGControllerPrefab.transform.rotation);
		mBgController.GetComponent<BGControllerScript>().LoadMainMenu();
		_goGameMenu.GetComponent<GameMenuScript>().LoadOptions();
	}
	
	/// <summary>
	/// Like the options path, but it opens the shop popup instead.
	/// </summary>
	public void OnShopBtnClick()
	{
		mBgController.GetComponent<BGControllerScript>().Unload();
		Unload();
		mBgController=(GameObject)Instantiate(_goBGControllerPrefab,_goBGControllerPrefab.transform.position,_goBGControllerPrefab.transform.rotation);
		mBgController.GetComponent<BGControllerScript>().LoadMainMenu();
		_goGameMenu.GetComponent<GameMenuScript>().LoadShop();
	}
	
	public void OnSaveMeClose()
	{
		mPlayer.GetComponent<PlayerScript>().onGameOver();
	}
	
	/// <summary>
	/// Each save divides the speed by 1.1 with a floor of 7.5. For example, 11 becomes 10, and 8
	/// becomes about 7.27, which is raised to 7.5.
	/// </summary>
	public void OnSaveMeClick()
	{
		// Read before Unload destroys the controller that holds it.
		float speed=mBgController.GetComponent<BGControllerScript>()._fSpeed;
		speed=speed/1.1f;
		if(speed<7.5f)
		{
			speed=7.5f;
		}
		
		mPlayer.GetComponent<PlayerScript>().OnRestartBtnClick();
		mBgController.GetComponent<BGControllerScript>().OnRestartBtnClick();
		Unload();
		
		mPlayer=(GameObject)Instantiate(_goPlayerPrefab,_goPlayerPrefab.transform.position,_goPlayerPrefab.transform.rotation);
		
		mBgController=(GameObject)Instantiate(_goBGControllerPrefab,_goBGControllerPrefab.transform.position,_goBGControllerPrefab.transform.rotation);
		// Set before Load so the new run starts at the reduced speed.
		mBgController.GetComponent<BGControllerScript>()._fSpeed=speed;
		mBgController.GetComponent<BGControllerScript>().Load();
		mBgController.GetComponent<BGControllerScript>()._goPlayer=mPlayer;
		mPlayer.GetComponent<PlayerScript>()._goGameHandler=gameObject;
		// Unlike Load, this skips GameMenuScript.Load and the level-started request, so the timer
		// labels are not reset and keep counting from their old values.
		mPlayer.GetComponent<PlayerScript>().LoadGamePlay();	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
