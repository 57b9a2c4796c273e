using UnityEngine;

// A background layer: scrolls its material's texture at the speed it is given, in world units a
// second over a layer _fHeight high, except while paused.
public class ParallaxBgScr : MonoBehaviour
{
	public bool mbPause;
	public float _fHeight = 10f;
	private float mfSpeed;

	public void setSpeed(float speed)
	{
		mfSpeed = speed;
	}

	public void OnPauseBtnClick()
	{
		mbPause = true;
	}

	public void OnResumeBtnClick()
	{
		mbPause = false;
	}

	void Update()
	{
		if (!mbPause)
		{
			Vector2 offset = renderer.material.mainTextureOffset;
			offset.y = (offset.y + mfSpeed * Time.deltaTime / _fHeight) % 1f;
			renderer.material.mainTextureOffset = offset;
		}
	}
}
