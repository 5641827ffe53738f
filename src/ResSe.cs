/*
 * Holds the sound-effect clips that other code plays by field.
 */
using UnityEngine;

public class ResSe : MonoBehaviour
{
	public  AudioClip seButton;
	public  AudioClip seWater;
	public  AudioClip seAtk;
	public  AudioClip seEngry;
	public  AudioClip seCoin;

}
