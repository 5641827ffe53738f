using UnityEngine;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// integral class
	/// </summary>
	public class UIObject : MonoBehaviour
	{
		private RectTransform _restTransform;
		public RectTransform restTransform{
			get{
				if(_restTransform == null) _restTransform =gameObject.GetComponent<RectTransform>();
				return _restTransform;
			}
		}


		/// <summary>
		/// sizeDelta is the full size only when both anchors meet; with stretched anchors it is the
		/// extra beyond them.
		/// </summary>
		public void setSize(Vector2 size)
		{
			restTransform.sizeDelta = size;
		}

		public void setPosition(Vector2 pos)
		{
			restTransform.anchoredPosition = pos;
		}

		/// <summary>
		/// Edges come in left, top, right, down order; setAnchor(0,1,1,0) stretches over the whole
		/// parent.
		/// </summary>
		public void setAnchor(float left,float top,float right,float down)
		{
			restTransform.anchorMin = new Vector2(left,down);
			restTransform.anchorMax = new Vector2(right,top);
		}

		public void setPivot(Vector2 pivot)
		{
			restTransform.pivot = pivot;
		}

	}
}
