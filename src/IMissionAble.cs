/*
 * Declares an argument-free onSubmit callback for implementing types.
 */
using UnityEngine;

public interface IMissionAble
{
	void onSubmit();
}
