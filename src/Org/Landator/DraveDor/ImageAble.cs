/*
 * Declares setting a sprite and a tint color on an implementer.
 */
using UnityEngine;

namespace Org.Landator.DraveDor{
	public interface ImageAble
	{
		void setImage(Sprite sprite);
		void setColor(Color color);
	}
}
