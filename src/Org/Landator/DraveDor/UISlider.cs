/*
 * Passes a value to the Slider on the same object, which is found lazily and cached. _val keeps
 * the last value passed, and the Slider clamps it to its own range.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// U I slider.
	/// </summary>
	public class UISlider : MonoBehaviour
	{

		private Slider _slider;
		private Slider slider
		{
			get
			{
				if (_slider == null)
				{
					_slider = gameObject.GetComponent<Slider>();
				}
				return _slider;
			}
		}
			
		private float _val= 0;
		
		public void SetValue(float val)
		{
			_val = val;
			slider.value  = _val;
		}
		
	}
}
