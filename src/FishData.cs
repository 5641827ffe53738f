/*
 * Plain data holder for a fish's stats, material, effect, texture and animator.
 */
using UnityEngine;

public class FishData : MonoBehaviour
{
	public int id;
	public string fishName;
	public int hp;
	public int engry;
	public int money;
	public float speed;
	public Material mat;
	public GameObject objFx;

	public Texture texture;
	public Animator animator;
}
