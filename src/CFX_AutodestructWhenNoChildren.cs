using UnityEngine;

/// <summary>
/// Autodestruct when no children.
/// Destroy object when it has no more children.
/// 
/// 子オブジェクトが無くなったら破壊
/// </summary>
public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	
	void Update () {
		// Checked every frame; an object that starts with no children is destroyed on its first
		// Update.
		if(this.transform.childCount == 0)
			GameObject.Destroy(this.gameObject);
	}
}
