/*
 * One star goal, met either by counting matching commands or by one command whose value reaches
 * the threshold.
 */
using UnityEngine;

public class StarTarget : MonoBehaviour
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

	public void setValueNeed (int num)
	{
		_numNeed = num;
	}

	public int getValueNeed ()
	{
		return _numNeed;
	}



	public void reset ()
	{
		_count = 0;
	}

	public bool inputCommand (string command, float value)
	{
		Debug.Log ("input:" + command + " == " + _command + "?");
		// Threshold form: with _numNeed 10, any value of 10 or more completes the goal at once;
		// the count does not change.
		if (command == _command && value >= _numNeed) {

			_isComplete = true;
			Debug.Log ("input:" + command + ":" + description + "OK");
			return true;

		}
		Debug.Log (description + "NO..." + _command);
		return false;
	}

	/// <summary>
	/// Counting form: each match adds one, so _numNeed 2 completes on the second match; nothing
	/// here sets completion back to false.
	/// </summary>
	public bool inputCommand (string command)
	{
		Debug.Log ("input:" + command + " == " + _command + "?");
		if (command == _command) {

			_count++;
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
