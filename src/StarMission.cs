/*
 * Tracks one level's star goals: each command goes to every StarTarget, then the completed count
 * is recounted and compared with the number of targets. It also picks a random fish prefab by
 * weight.
 */
using UnityEngine;

public class StarMission : MonoBehaviour
{
	//編號
	int _id;

	//目標列表
	public StarTarget[] _targets;
	int _numTarget;
	int _numComplete;

	[SerializeField]
	bool _isComplete = false;
	public Fish[] fish;
	public GameObject[] fishObj;

	public int[] fishRate;

	//魚的生成時間
	private int _time = 100;
	//骨王的生命
	private int _durability=100;
	public bool isComplete {
		get {
			return _isComplete;
		}
	}

	/// <summary>
	/// Weighted pick: with fishRate {1,3} the total is 4, so a roll of 1 gives fish 0 and 2 to 4
	/// give fish 1. fishRate and fishObj must line up; if every weight is zero it returns null.
	/// </summary>
	public GameObject randObj ()
	{
		int total = 0;
		for (int i=0; i<fishRate.Length; i++) {
			total += fishRate [i];
		}

		int rand = Random.Range (1, total + 1);
		int counter = 0;
		for (int i=0; i<fishRate.Length; i++) {
			
			counter += fishRate [i];
			if (rand <= counter) {
				return GameObject.Instantiate (fishObj [i]);
			}
		}
		return null;
	}



	/// <summary>
	/// Must run after _targets is set; with zero targets the mission counts as complete at once.
	/// </summary>
	public void init ()
	{
		_numTarget = _targets.Length;
	
		checkComplete ();

	}

	/// <summary>
	/// Reads the first three targets, one per star; a star with no target is not won.
	/// </summary>
	public bool[] getResult ()
	{
		bool[] results = new bool[3];
		for (int i = 0; i < 3; i++) {
			results [i] = i < _targets.Length && _targets [i].isComplete;
		}
		return results;
	}

	public override string ToString ()
	{
		string rs = string.Empty;
		foreach (StarTarget m in _targets) {
			rs += m.description + ":" + m.getNowCount () + "/" + m.getValueNeed () + "\n";
		}
		return rs;
	}

	void checkComplete ()
	{
		_numComplete = 0;
		foreach (StarTarget m in _targets) {
			if (m.isComplete) {
				_numComplete++;
			}
		}
		if (_numComplete >= _numTarget) {

			_isComplete = true;
		} else {

			_isComplete = false;
		}
	}

	public bool inputCommand (string command)
	{
		foreach (StarTarget m in _targets) {
			m.inputCommand (command);
		}
		checkComplete ();
		return _isComplete;
	}

	public bool inputCommand (string command, float value)
	{
		foreach (StarTarget m in _targets) {
			m.inputCommand (command, value);
		}
		checkComplete ();
		return _isComplete;
	}
}
