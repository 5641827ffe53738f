/*
 * One counting goal: each input equal to its command adds one, and the goal completes once the
 * count reaches the needed number.
 */
using UnityEngine;

public class MissionTarget : MonoBehaviour
{
	bool _isComplete = false;

	[SerializeField]
	private int _count;

	[SerializeField]
	private int _numNeed;

	[SerializeField]
	public string description = string.Empty;

	[SerializeField]
	private string _command = string.Empty;

	public bool isComplete {
		get {
			return _isComplete;
		}
	}

	public int getNowCount ()
	{
		return _count;
	}

	public void setCommand (string str)
	{
		_command = str;
	}

	public void setNumNeed (int num)
	{
		_numNeed = num;
	}

	public int getNumNeed ()
	{
		return _numNeed;
	}



	/// <summary>
	/// Clears only the count; isComplete keeps its value.
	/// </summary>
	public void reset ()
	{
		_count = 0;
	}

	public bool inputCommand (string command)
	{
		Debug.Log ("input:" + command + " == " + _command + "?");
		if (command == _command) {

			_count++;
			// With _numNeed 3 the third match completes it; later matches keep counting and return
			// true again.
			if (_count >= _numNeed) {
				_isComplete = true;
				Debug.Log ("input:" + command + ":" + description + "OK");
				return true;
			}
		}
		Debug.Log (description + "NO..." + _command);
		return false;
	}
}
