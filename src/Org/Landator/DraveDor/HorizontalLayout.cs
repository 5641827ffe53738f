using UnityEngine;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// Places its items side by side, left to right, spacing apart.
	/// </summary>
	public class HorizontalLayout : MonoBehaviour
	{
		[SerializeField]
		public float spacing = 200;

		public void addItem(GameObject item)
		{
			item.transform.SetParent(transform, false);
			item.transform.localPosition = new Vector3((transform.childCount - 1) * spacing, 0, 0);
		}
	}
}
