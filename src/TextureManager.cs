/*
 * Loads textures from Resources under "Texture/", giving null when missing; getSprite always
 * returns null.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class TextureManager : Singleton<TextureManager>
{
	public Texture getTexture(string texName)
	{
		return Resources.Load("Texture/" + texName) as Texture;
	}

	public Sprite getSprite(string spriteName)
	{
		return null;
	}
}
