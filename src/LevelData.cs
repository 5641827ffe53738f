/*
 * A component that holds one level's settings as strings, with its detail entries in detals.
 */
using UnityEngine;

public class LevelData : MonoBehaviour {

    public string id;
    public string area;
    public string time;
    public string set;
    public string title;
    public string target;
    public string mission;
    public string star1;
    public string star2;
    public string star3;
    public string desc;

    public LevelDetailData[] detals;

    public override string ToString() {

        // desc and the detail entries are left out of this one-line dump.
        return "LevelData:id=" + id + ",title=" + title + ",area=" + area + ",time=" + time + ",set=" + set + ",target=" + target + ",mission=" + mission + ",star1=" + star1 + ",star2=" + star2 + ",star3=" + star3;

    }

}
