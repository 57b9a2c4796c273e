using System.Collections.Generic;
using UnityEngine;

// A text of digits drawn from a number-strip frame (the ten digits 0 to 9 side by side): one sprite a
// character, each a cell of the frame, laid out from the label's position at its scale.
public class CLabelAtlas : MonoBehaviour
{
	public enum LabelTextAlignment
	{
		eAlignLeft
	}

	public string mString = string.Empty;
	private LinkedSpriteManager mSpriteManager;
	private SpriteAtlasDataHandler.Frame mFrame;
	private Vector3 mPosition;
	private Vector2 mScale = new Vector2(1f, 1f);
	private List<GameObject> mSprites;

	public static CLabelAtlas create(string text, LinkedSpriteManager spriteManager, SpriteAtlasDataHandler atlasData, string frameName, int capacity, LabelTextAlignment alignment)
	{
		CLabelAtlas label = new GameObject("CLabelAtlas").AddComponent<CLabelAtlas>();
		label.mSpriteManager = spriteManager;
		label.mFrame = atlasData.getFrame(frameName);
		label.mSprites = new List<GameObject>(capacity);
		label.setString(text);
		return label;
	}

	public void setPosition(Vector3 position)
	{
		mPosition = position;
		layout();
	}

	public void setScale(Vector2 scale)
	{
		mScale = scale;
		layout();
	}

	public void setString(string text)
	{
		if (text != mString)
		{
			mString = text;
			layout();
		}
	}

	public void destroyLabel()
	{
		foreach (GameObject sprite in mSprites)
		{
			mSpriteManager.RemoveSprite(sprite);
		}
		mSprites.Clear();
	}

	void layout()
	{
		destroyLabel();
		Vector2 cell = new Vector2(mFrame.uvSize.x / 10f, mFrame.uvSize.y);
		for (int i = 0; i < mString.Length; i++)
		{
			Vector2 uvOffset = mFrame.uvOffset + new Vector2((mString[i] - '0') * cell.x, 0f);
			mSprites.Add(mSpriteManager.AddSprite(mString[i].ToString(), mPosition + new Vector3(i * mScale.x, 0f, 0f), mScale, uvOffset, cell));
		}
	}
}
