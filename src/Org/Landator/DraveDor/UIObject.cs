/*
 * A base component giving cached access to its RectTransform, with setters for size, anchored
 * position, anchors and pivot.
 */
using UnityEngine;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// integral class
	/// </summary>
	public class UIObject : MonoBehaviour
	{
		private RectTransform _rectTransform;
		public RectTransform rectTransform{
			get{
				if(_rectTransform == null) _rectTransform =gameObject.GetComponent<RectTransform>();
				return _rectTransform;
			}
		}


		public void setSize(Vector2 size)
		{
			rectTransform.sizeDelta = size;
		}

		public void setPosition(Vector2 pos)
		{
			rectTransform.anchoredPosition = pos;
		}

		public void setAnchor(float left,float top,float right,float down)
		{
			// Arguments come in left, top, right, down order. anchorMin takes left and down, and
			// anchorMax takes right and top. For example, (0, 1, 1, 0) stretches across the whole
			// parent.
			rectTransform.anchorMin = new Vector2(left,down);
			rectTransform.anchorMax = new Vector2(right,top);
		}

		public void setPivot(Vector2 pivot)
		{
			rectTransform.pivot = pivot;
		}

	}
}
