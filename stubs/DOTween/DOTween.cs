// Small working replacement for the DOTween calls the scripts make (DOMove, DOLocalMove,
// DOLocalPath, OnComplete). A tween moves its transform over engine time, eased out, and calls
// OnComplete when it ends; it dies with its object.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum PathType
	{
		Linear,
		CatmullRom
	}

	public enum PathMode
	{
		Ignore,
		Full3D,
		TopDown2D,
		Sidescroller2D
	}

	public class Tween
	{
		internal TweenCallback onComplete;
		internal float duration;
		internal float elapsed;
		internal Action<float> apply;
		internal Action begin;
	}

	public class Tweener : Tween
	{
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	/// <summary>
	/// Runs the tweens of its object each frame.
	/// </summary>
	public class TweenRunner : MonoBehaviour
	{
		internal readonly List<Tween> tweens = new List<Tween>();

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.begin != null)
				{
					t.begin();
					t.begin = null;
				}
				t.elapsed += Time.deltaTime;
				float p = t.duration <= 0 ? 1 : Math.Min(1, t.elapsed / t.duration);
				t.apply(p * (2 - p));
				if (p >= 1)
				{
					tweens.Remove(t);
					if (t.onComplete != null)
						t.onComplete();
				}
			}
		}
	}

	public static class ShortcutExtensions
	{
		static Tweener add(Transform target, float duration, Func<Action<float>> start)
		{
			TweenRunner runner = target.GetComponent<TweenRunner>() ?? target.gameObject.AddComponent<TweenRunner>();
			var t = new Tweener { duration = duration };
			t.begin = () => t.apply = start();
			runner.tweens.Add(t);
			return t;
		}

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
		{
			return add(target, duration, () =>
			{
				Vector3 from = target.position;
				return p => target.position = Vector3.Lerp(from, endValue, p);
			});
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
		{
			return add(target, duration, () =>
			{
				Vector3 from = target.localPosition;
				return p => target.localPosition = Vector3.Lerp(from, endValue, p);
			});
		}

		/// <summary>
		/// Moves through the points from where the object stands; Linear by length, CatmullRom as a
		/// smooth curve through them. The mode, resolution and gizmo colour change nothing here.
		/// </summary>
		public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return add(target, duration, () =>
			{
				var points = new List<Vector3> { target.localPosition };
				points.AddRange(path);
				return p => target.localPosition = pathType == PathType.Linear ? linear(points, p) : catmullRom(points, p);
			});
		}

		static Vector3 linear(List<Vector3> points, float p)
		{
			float total = 0;
			for (int i = 1; i < points.Count; i++)
				total += (points[i] - points[i - 1]).magnitude;
			float left = p * total;
			for (int i = 1; i < points.Count; i++)
			{
				float len = (points[i] - points[i - 1]).magnitude;
				if (left <= len && len > 0)
					return Vector3.Lerp(points[i - 1], points[i], left / len);
				left -= len;
			}
			return points[points.Count - 1];
		}

		static Vector3 catmullRom(List<Vector3> points, float p)
		{
			int segments = points.Count - 1;
			if (segments < 1)
				return points[0];
			float f = p * segments;
			int i = Math.Min((int)f, segments - 1);
			float t = f - i;
			Vector3 p0 = points[Math.Max(i - 1, 0)];
			Vector3 p1 = points[i];
			Vector3 p2 = points[i + 1];
			Vector3 p3 = points[Math.Min(i + 2, segments)];
			return 0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t) + (3 * p1 - p0 - 3 * p2 + p3) * (t * t * t));
		}
	}
}
