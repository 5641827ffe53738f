using UnityEngine;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// Base of a scene's script; onSceneLoaded runs when the scene starts.
	/// </summary>
	public abstract class GScene : MonoBehaviour
	{
		void Start()
		{
			onSceneLoaded();
		}

		protected abstract void onSceneLoaded();
	}
}
