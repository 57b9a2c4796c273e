// Stand-in for LinkedSpriteManager, third-party sprite batching (a renderer, not rebuilt here): each
// sprite is a quad object of its own, drawn with a cell of the manager's texture.
using UnityEngine;

public class LinkedSpriteManager : MonoBehaviour
{
	public Material material = new Material();

	public GameObject AddSprite(string name, Vector3 position, Vector2 size, Vector2 uvOffset, Vector2 uvSize)
	{
		GameObject sprite = new GameObject(name);
		sprite.transform.position = position;
		sprite.transform.localScale = new Vector3(size.x, size.y, 1f);
		Material material = sprite.AddComponent<Renderer>().material;
		material.mainTexture = this.material.mainTexture;
		material.mainTextureOffset = uvOffset;
		material.mainTextureScale = uvSize;
		return sprite;
	}

	public void RemoveSprite(GameObject sprite)
	{
		Destroy(sprite);
	}
}
