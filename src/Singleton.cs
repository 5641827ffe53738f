using UnityEngine;

/// <summary>
/// Gives the live scene object of type T, found once and found again after that one is destroyed;
/// null when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType<T>();
			}
			return _instance;
		}
	}
}
