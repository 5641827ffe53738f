/*
 * A plain record of a player's result for one level, with three star flags.
 */
using UnityEngine;

public class PlayerLevelData {

    public int id;
    public bool clear;
    public float time;
    public bool[] star;
    public int money;

    public PlayerLevelData(int _id) {

        id = _id;
        star = new bool[3];

    }

}
