using UnityEngine.SceneManagement;

namespace Org.Landator.DraveDor
{
	/// <summary>
	/// Loads engine scenes by name; the engine loads it at the end of the frame.
	/// </summary>
	public class GSceneManager : Singleton<GSceneManager>
	{
		public void loadScene(string name)
		{
			SceneManager.LoadScene(name);
		}
	}
}
