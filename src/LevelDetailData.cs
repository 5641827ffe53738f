/*
 * A component that holds the fields of one level detail entry. nextData can reference another
 * LevelDetailData alongside the next string.
 */
using UnityEngine;

public class LevelDetailData : MonoBehaviour {

    public string sn;
    public string set_id;
    public string fish_id;
    public float start_time;
    public float end_time;
    public string area;
    public int start_num;
    public int max_num;
    public float update_time;
    public int once_num;
    public string next;
    public LevelDetailData nextData;

    public void loadData(string str) {



    }

}
