using UnityEngine;

// Shows one screen at a time, made from its prefab in _GUIItmManagerArr (0 PauseBtn, 1 PausePop,
// 2 GameOverPopUp, 3 OptionScreen, 4 SaveMePop, 5 BuyPopUp, 6 CreditsPopUp); screen 0 unless asked
// for another. A screen slides in, takes taps while ACTIVE, and slides out when another is loaded or
// the manager is closed; only then is the next one made, or the manager ended.
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _GUIItmManagerArr;
	public float _fAnimationTime = 0.25f;
	public Vector3 _vecAnimationOffset = new Vector3(0f, 10f, 0f);

	private GUIItemsManager mCurrentScreen;
	private int miCurrentScreen = -1;
	private int miNextScreen = 0;
	private bool mbClose;
	private float mfAnimationTime;
	private Vector3 mvecScreenPos;

	public void LoadScreen(string name)
	{
		for (int i = 0; i < _GUIItmManagerArr.Length; i++)
		{
			if (_GUIItmManagerArr[i].name == name)
			{
				miNextScreen = i;
			}
		}
		ExitScreen();
	}

	public void closeScreenManager()
	{
		miNextScreen = -1;
		mbClose = true;
		ExitScreen();
	}

	public int GetCurrentScreenIndex()
	{
		return miCurrentScreen;
	}

	void ExitScreen()
	{
		if (mCurrentScreen != null && mCurrentScreen.meState != eGUI_ITEMS_MANAGER_STATE.EXIT_ANIMATION)
		{
			mCurrentScreen.meState = eGUI_ITEMS_MANAGER_STATE.EXIT_ANIMATION;
			mfAnimationTime = 0f;
		}
	}

	void Update()
	{
		if (mCurrentScreen == null)
		{
			if (miNextScreen >= 0)
			{
				ShowScreen();
			}
			else if (mbClose)
			{
				Destroy(gameObject);
			}
			return;
		}
		mfAnimationTime += Time.deltaTime;
		float t = Mathf.Min(mfAnimationTime / _fAnimationTime, 1f);
		if (mCurrentScreen.meState == eGUI_ITEMS_MANAGER_STATE.ENTRY_ANIMATION)
		{
			mCurrentScreen.transform.position = mvecScreenPos + _vecAnimationOffset * (1f - t);
			if (t >= 1f)
			{
				mCurrentScreen.meState = eGUI_ITEMS_MANAGER_STATE.ACTIVE;
				mCurrentScreen.OnEntryAnimationCompleted();
			}
		}
		else if (mCurrentScreen.meState == eGUI_ITEMS_MANAGER_STATE.EXIT_ANIMATION)
		{
			mCurrentScreen.transform.position = mvecScreenPos + _vecAnimationOffset * t;
			if (t >= 1f)
			{
				GUIItemsManager screen = mCurrentScreen;
				mCurrentScreen = null;
				miCurrentScreen = -1;
				screen.OnExitAnimationCompleted();
				Destroy(screen.gameObject);
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if (Physics.Raycast(Camera.mainCamera.ScreenPointToRay(Input.mousePosition), out hit, 1000f))
			{
				GUIItem item = hit.collider.GetComponent<GUIItem>();
				if (item != null && mCurrentScreen.hasItem(item))
				{
					mCurrentScreen.OnSelectedEvent(item);
				}
			}
		}
	}

	// The prefab and its copy reach this manager through _screenManager.
	void ShowScreen()
	{
		GameObject prefab = _GUIItmManagerArr[miNextScreen];
		prefab.GetComponent<GUIItemsManager>()._screenManager = this;
		mvecScreenPos = prefab.transform.position;
		GameObject screen = (GameObject)Instantiate(prefab, mvecScreenPos + _vecAnimationOffset, prefab.transform.rotation);
		mCurrentScreen = screen.GetComponent<GUIItemsManager>();
		mCurrentScreen.meState = eGUI_ITEMS_MANAGER_STATE.ENTRY_ANIMATION;
		miCurrentScreen = miNextScreen;
		miNextScreen = -1;
		mfAnimationTime = 0f;
	}
}
