/*
 * Draws a 100 by 100 button for each non-null texture. Clicking one sets that texture as the water
 * object's _MainTex.
 */
using UnityEngine;

public class TestWaterChange : MonoBehaviour {

	[SerializeField]
	GameObject waterObj;

	[SerializeField]
	Texture[] textures;

	void OnGUI()
	{
		foreach (Texture oneTexture in textures) {
			if (oneTexture != null)
			{
				if (GUILayout.Button (oneTexture,GUILayout.Height(100),GUILayout.Width(100)))
				{
					waterObj.GetComponent<Renderer>().material.SetTexture("_MainTex",oneTexture);
				}
			}
		}
	}
}
