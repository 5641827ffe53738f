/*
 * Singleton holding an array of FishBorner spawners, plus a small name-and-material pair class.
 */
using UnityEngine;

public class BornFishManager : Singleton<BornFishManager> {


	FishBorner[] fishBorner;
}

class matData
{
	string name;
	Material mat;
}
