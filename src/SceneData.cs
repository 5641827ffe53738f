/*
 * A component listing a scene's LevelData entries under a numeric ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneData : MonoBehaviour {

    [SerializeField]
    public List<LevelData> levels;

    [SerializeField]
    public int ID;

}
