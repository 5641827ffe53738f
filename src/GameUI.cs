/*
 * Exposes the boss health display object as a public field.
 */
using UnityEngine;

public class GameUI : MonoBehaviour
{
	public GameObject bossHP;
}
