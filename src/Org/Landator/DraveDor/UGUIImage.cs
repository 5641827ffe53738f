/*
 * Wraps a GameObject as an ImageAble. The Image component is looked up on first use and cached, so
 * setColor and setImage write straight to it.
 */
using UnityEngine;
using Org.Landator.DraveDor;
using UnityEngine.UI;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// U G U image.
	/// </summary>
	public class UGUIImage : ImageAble
	{
		public UGUIImage(GameObject go)
		{
			gameObject = go;
		}
		

		GameObject gameObject;
		Image _image;
		public Image image
		{
			get
			{
				if (_image == null)
				{
					_image = gameObject.GetComponent<Image>();
				}
				return _image;
			}
		}

		public void setColor(Color color)
		{
			image.color = color;
		}

		public void setImage(Sprite sprite)
		{
			image.sprite = sprite;
		}


	}
}
