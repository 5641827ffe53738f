using DG.Tweening;
using UnityEngine;

/// <summary>
/// Path points set in the inspector, for a DOLocalPath tween.
/// </summary>
public class PathData : MonoBehaviour
{
	public Vector3[] Points;
	public PathType PathType;

	public Vector3[] getPaths()
	{
		return Points;
	}
}
