/*
 * A mission made of MissionTargets. inputCommand forwards a command to every target, then recounts
 * how many targets are complete and rewrites the txtMission label. The mission is complete once
 * that count reaches _numTarget, which init sets. Until init runs, _numTarget is 0, so any check
 * reports complete. randObj separately instantiates one of fishObj, picked at random by the
 * weights in fishRate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mission : MonoBehaviour
{
	private int _id;
	public MissionTarget[] _targets;
	int _numTarget;
	int _numComplete;

	[SerializeField]
	bool _isComplete;
	public bool isComplete
	{
		get
		{
			return _isComplete;
		}
	}

	[SerializeField]
	public Text txtMission;


	public Fish[] fish;
	public GameObject[] fishObj;
	public int[] fishRate;
	int _time = 100;
	int _durability = 100;
	private void Awake()
	{
		// Requires a scene object named "txtMission" that has a Text component.
		txtMission = GameObject.Find("txtMission").GetComponent<Text>();
	}
	// Use this for initialization
	void Start()
	{
		txtMission.text = ToString();
	}
	public GameObject randObj()
	{
		int sum = 0;
		for (int i = 0; i < fishRate.Length; ++i)
		{
			sum += fishRate[i];
		}

		// The integer Range excludes the max, so the draw runs from 1 to sum. For example, with
		// rates {1,3} the sum is 4. A draw of 1 picks index 0, and draws of 2–4 pick index 1.
		int randNum = Random.Range(1, sum + 1);

		int counter = 0;
		for (int i = 0; i < fishRate.Length; ++i)
		{
			counter += fishRate[i];
			if (randNum <= counter)
			{
				return GameObject.Instantiate<GameObject>(fishObj[i]);
			}
		}
		// Reached when fishRate is empty.
		return null;
	}

	public void init()
	{
		this._numTarget = _targets.Length;
		checkComplete();
	}

	public override string ToString()
	{
		string output = string.Empty;
		foreach (var mission in _targets)
		{
			// Each target adds a line of the form "description:now/need".
			output += mission.description + ":" + mission.getNowCount() + "/" + mission.getNumNeed() + "\n";
		}

		return output;
	}

	private void checkComplete()
	{
		_numComplete = 0;
		foreach (var mission in _targets)
		{
			if (mission.isComplete)
			{
				_numComplete++;
			}
		}
		if (_numComplete >= _numTarget)
		{
			_isComplete = true;
		}
		else
		{
			_isComplete = false;
		}
		txtMission.text = ToString();
	}

	public bool inputCommand(string command)
	{
		foreach (var mission in _targets)
		{
			mission.inputCommand(command);
		}

		checkComplete();
		return _isComplete;
	}
}
