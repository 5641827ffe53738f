/*
 * Declares a single upFish operation for implementing types.
 */
using UnityEngine;

public interface IFish
{
	void upFish ();
}
