using UnityEngine;

// The frames of a sprite atlas: each a named rectangle of the atlas texture, in texture coordinates.
public class SpriteAtlasDataHandler : MonoBehaviour
{
	[System.Serializable]
	public class Frame
	{
		public string name;
		public Vector2 uvOffset;
		public Vector2 uvSize;
	}

	public Frame[] _frames;

	public Frame getFrame(string name)
	{
		foreach (Frame frame in _frames)
		{
			if (frame.name == name)
			{
				return frame;
			}
		}
		return null;
	}
}
