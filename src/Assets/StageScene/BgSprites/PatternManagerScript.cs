using UnityEngine;

// Sends the pattern prefabs, one after another, from above the screen (_fTopY) to below it
// (_fBottomY), a crossing taking _fPatternSpeed seconds. Each pattern passed makes the BG controller
// 1.1 times faster, as long as a crossing still takes some time.
public class PatternManagerScript : MonoBehaviour
{
	public GameObject[] _goPatternPrefabs;
	public GameObject _goBGController;
	public float _fPatternSpeed = 4.1f;
	public float _fTopY = 6f;
	public float _fBottomY = -6f;

	private GameObject mgoPattern;
	private int miNextPattern;
	private bool mbPause;

	void Update()
	{
		if (mbPause)
		{
			return;
		}
		if (mgoPattern == null)
		{
			GameObject prefab = _goPatternPrefabs[miNextPattern];
			miNextPattern = (miNextPattern + 1) % _goPatternPrefabs.Length;
			mgoPattern = (GameObject)Instantiate(prefab, new Vector3(prefab.transform.position.x, _fTopY, prefab.transform.position.z), prefab.transform.rotation);
		}
		Vector3 position = mgoPattern.transform.position;
		position.y -= (_fTopY - _fBottomY) / _fPatternSpeed * Time.deltaTime;
		mgoPattern.transform.position = position;
		if (position.y <= _fBottomY)
		{
			RemovePattern();
			BGControllerScript bgController = _goBGController.GetComponent<BGControllerScript>();
			float speed = bgController._fSpeed * 1.1f;
			if (speed * (-3f / 25f) + 5f > 0f)
			{
				bgController._fSpeed = speed;
			}
		}
	}

	public void OnPauseBtnClick()
	{
		mbPause = true;
	}

	public void OnResumeBtnClick()
	{
		mbPause = false;
	}

	public void OnRestartBtnClick()
	{
		mbPause = true;
		RemovePattern();
	}

	public void onHomeBtnClick()
	{
		OnRestartBtnClick();
	}

	void RemovePattern()
	{
		if (mgoPattern != null)
		{
			Destroy(mgoPattern);
			mgoPattern = null;
		}
	}
}
