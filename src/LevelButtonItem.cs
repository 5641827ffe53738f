/*
 * Shows a level button's title, clear marker and star icons as the caller sets them.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButtonItem : MonoBehaviour
{
	[SerializeField]
	Text txtTitle;
	[SerializeField]
	GameObject[] stars;
	[SerializeField]
	GameObject clearObj;

	public void setTitle (string title)
	{
		txtTitle.text = title;
	}

	public void setStar (bool[] stars)
	{
		// Both arrays need at least three entries.
		for (int i=0; i<3; i++) {
			this.stars [i].SetActive (stars [i]);
		}
	}

	public void setClear (bool isClear)
	{
		clearObj.SetActive (isClear);
	}
}
