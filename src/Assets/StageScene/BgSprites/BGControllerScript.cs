/*
 * Sets up the scrolling background for the menu and for play. Three parallax layers are made from
 * prefabs, and each is paused at once. For play, Load schedules LoadGame to run after a delay.
 * LoadGame unpauses the layers and creates the pattern manager. While play is running, Update
 * derives the speeds of the layers, the patterns and the player from _fSpeed on every frame. The
 * pause, resume, restart and home handlers are passed on to the layers and to the pattern manager.
 * Unload destroys every object this controller spawned.
 */
using UnityEngine;

public class BGControllerScript : MonoBehaviour {
	
	public GameObject _goBGPrefab;
	public GameObject _goBGTreePrefab;
	public GameObject _goBGTreeWPrefab;
	public GameObject _goPatternManagerPrefab;
	
	private GameObject mgoBG;
	private GameObject mgoBGTree;
	private GameObject mgoBGTreeW;
	private GameObject mgoPatternManager;
	/// <summary>
	/// Base speed from which Update derives every other speed. GameHandlerScript may lower it
	/// before Load so that a saved run starts slower.
	/// </summary>
	public float _fSpeed=7.5f;
	
	public GameObject _goPlayer;
	/// <summary>
	/// Stays true until LoadGame runs. While it is true, Update skips all speed work, so Update
	/// never reads mgoPatternManager before that object exists.
	/// </summary>
	private bool mbPause=true;
	
	/// <summary>
	/// Holds the delay-and-callback sequence made by Load. It is replaced on each Load and
	/// destroyed by LoadGame and by Unload.
	/// </summary>
	public GameObject mactionObj;
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Menu backdrop only: the layers stay frozen and no pattern manager is made, so mbPause stays
	/// true and Update does nothing.
	/// </summary>
	public void LoadMainMenu()
	{
		mgoBG=(GameObject)Instantiate(_goBGPrefab,_goBGPrefab.transform.position,_goBGPrefab.transform.rotation);		
		mgoBGTree=(GameObject)Instantiate(_goBGTreePrefab,_goBGTreePrefab.transform.position,_goBGTreePrefab.transform.rotation);
		
		mgoBGTreeW=(GameObject)Instantiate(_goBGTreeWPrefab,_goBGTreeWPrefab.transform.position,_goBGTreeWPrefab.transform.rotation);
		
		mgoBG.GetComponent<ParallaxBgScr>().mbPause=true;
		mgoBGTree.GetComponent<ParallaxBgScr>().mbPause=true;
		
		mgoBGTreeW.GetComponent<ParallaxBgScr>().mbPause=true;
	}
	public void Load()
	{
		mbPause=true;
		mgoBG=(GameObject)Instantiate(_goBGPrefab,_goBGPrefab.transform.position,_goBGPrefab.transform.rotation);	
		mgoBG.GetComponent<ParallaxBgScr>().mbPause=true;
	
		mgoBGTree=(GameObject)Instantiate(_goBGTreePrefab,_goBGTreePrefab.transform.position,_goBGTreePrefab.transform.rotation);
		mgoBGTree.GetComponent<ParallaxBgScr>().mbPause=true;
		
		mgoBGTreeW=(GameObject)Instantiate(_goBGTreeWPrefab,_goBGTreeWPrefab.transform.position,_goBGTreeWPrefab.transform.rotation);
		mgoBGTreeW.GetComponent<ParallaxBgScr>().mbPause=true;
		
		// Drop any earlier pending sequence, so that only one LoadGame callback is ever scheduled.
		if(mactionObj!=null)
		{
			Destroy(mactionObj);
		}
		// Build a sequence of a 3-second delay followed by a callback to LoadGame, on a new object
		// that can be destroyed to cancel it.
		mactionObj=new GameObject();			
		CDelayTime timeAct=mactionObj.AddComponent<CDelayTime>();
		timeAct.actionWithDuration(3.0f);
		CCallFunc callAction=mactionObj.AddComponent<CCallFunc>();
		callAction.actionWithCallBack(LoadGame);
		
		CSequence seqAct=mactionObj.AddComponent<CSequence>();
		seqAct.actionWithActions(new CAction[]{timeAct,callAction});
			
		seqAct.runAction();
		
		
	}
	
	
	/// <summary>
	/// Starts actual play. The pattern manager gets a link back to this controller so it can reach
	/// the controller.
	/// </summary>
	void LoadGame()
	{
		if(mactionObj!=null)
		{
			Destroy(mactionObj);
		}
		mbPause=false;
		
		mgoBG.GetComponent<ParallaxBgScr>().mbPause=false;
		mgoBGTree.GetComponent<ParallaxBgScr>().mbPause=false;
		
		mgoBGTreeW.GetComponent<ParallaxBgScr>().mbPause=false;
		mgoPatternManager=(GameObject)Instantiate(_goPatternManagerPrefab,_goPatternManagerPrefab.transform.position,_goPatternManagerPrefab.transform.rotation);
		mgoPatternManager.GetComponent<PatternManagerScript>()._goBGController=gameObject;
		mgoBG.renderer.material.mainTextureScale=new Vector2(1.0f,1.0f);
		
		
	}
	
	
	/// <summary>
	/// The layers and the pattern manager are separate root objects, so destroying this controller
	/// does not remove them. Callers run this first. Unity's null check reads already destroyed
	/// objects as false, so repeated calls skip them.
	/// </summary>
	public void Unload()
	{
		if(mgoBG)
		{			
			Destroy(mgoBG);
		}
		
		if(mgoBGTree)
		{
			Destroy(mgoBGTree);
		}
		
		if(mgoBGTreeW)
		{
			Destroy(mgoBGTreeW);
		}
		
		if(mgoPatternManager)
		{
			Destroy(mgoPatternManager);
		}
		
		if(mactionObj)
		{
			Destroy(mactionObj);
		}
	}
	
	
	// Update is called once per frame
	void Update () {
	
		if(mbPause==false)
		{
			// With _fSpeed 7.5, the background gets 7.5/1.5 = 5 and both tree layers get 7.5*2.4 =
			// 18. The pattern speed is 7.5*(-0.12)+5 = 4.1. The player speed is 2+5/1.5, about
			// 5.33.
			float fBGSpeed=_fSpeed/(3.0f/2.0f);
			mgoBG.GetComponent<ParallaxBgScr>().setSpeed(fBGSpeed);
			mgoBGTree.GetComponent<ParallaxBgScr>().setSpeed(_fSpeed*(24f/10f));
			mgoBGTreeW.GetComponent<ParallaxBgScr>().setSpeed(_fSpeed*(24f/10f));
			
			mgoPatternManager.GetComponent<PatternManagerScript>()._fPatternSpeed=_fSpeed*((-3f)/25f)+5.0f;
			_goPlayer.GetComponent<PlayerScript>().mfPlayerSpeed=2.0f+(fBGSpeed/(3.0f/2.0f));
			
			
		}
	}
	
	public GameObject getPatternManager()
	{
		return mgoPatternManager;
	}
	
	public GameObject getPlayerObj()
	{
		return _goPlayer;
	}
	
	public void OnPauseBtnClick()
	{
		mbPause=true;
		mgoBG.GetComponent<ParallaxBgScr>().OnPauseBtnClick();
		mgoBGTree.GetComponent<ParallaxBgScr>().OnPauseBtnClick();
		
		mgoBGTreeW.GetComponent<ParallaxBgScr>().OnPauseBtnClick();
		if(mgoPatternManager!=null)
		{
			mgoPatternManager.GetComponent<PatternManagerScript>().OnPauseBtnClick();
		}
		
	}
	
	public void OnResumeBtnClick()
	{
		mgoBG.GetComponent<ParallaxBgScr>().OnResumeBtnClick();
		mgoBGTree.GetComponent<ParallaxBgScr>().OnResumeBtnClick();
		
		mgoBGTreeW.GetComponent<ParallaxBgScr>().OnResumeBtnClick();
		// mbPause is cleared only once LoadGame has created the pattern manager, because Update
		// reads that object whenever play is unpaused.
		if(mgoPatternManager!=null)
		{
			mbPause=false;
			mgoPatternManager.GetComponent<PatternManagerScript>().OnResumeBtnClick();
		}
	}
	
	/// <summary>
	/// The pattern manager is told first, then every spawned object is destroyed.
	/// </summary>
	public void OnRestartBtnClick()
	{
		if(mgoPatternManager!=null)
		{
		mgoPatternManager.GetComponent<PatternManagerScript>().OnRestartBtnClick();
		}
		Unload();
	}
	
	public void onHomeBtnClick()
	{
		if(mgoPatternManager!=null)
		{
			mgoPatternManager.GetComponent<PatternManagerScript>().onHomeBtnClick();
			
		}
		Unload();
	}
}
