using UnityEngine;
using UnityEngine.Assertions;

public class TextureManager : Singleton<TextureManager>
{
	public Texture getTexture(string texName)
	{
		// Loads from Resources/Texture; a missing name gives null.
		Texture tex = Resources.Load("Texture/" + texName) as Texture;
		return tex;
	}

	/// <summary>
	/// Always returns null.
	/// </summary>
	public Sprite getSprite(string spriteName)
	{
		Sprite sprite = null;
		return sprite;
	}
}
