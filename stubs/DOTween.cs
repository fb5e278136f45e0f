// Stand-in for DOTween (DG.Tweening): transform tweens that a hidden behaviour in the scene
// advances with scaled time, calling OnComplete at the end. Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, InQuad }

	public enum PathType { Linear, CatmullRom }

	public enum PathMode { Full3D, TopDown2D }

	public class Tween
	{
		internal float duration;
		internal float elapsed;
		/// <summary>
		/// When never set, this is Linear, the first enum value; real DOTween defaults to OutQuad.
		/// </summary>
		internal Ease ease;
		internal Action<float> apply;
		internal TweenCallback onComplete;

		/// <summary>Moves the tween on; true once it has reached its end.</summary>
		internal bool Advance(float delta)
		{
			elapsed += delta;
			float done = duration > 0f ? Math.Min(elapsed / duration, 1f) : 1f;
			apply(ease == Ease.InQuad ? done * done : done);
			if (done < 1f)
			{
				return false;
			}
			onComplete?.Invoke();
			return true;
		}
	}

	public class Tweener : Tween
	{
	}

	public class Sequence : Tween
	{
	}

	class TweenRunner : MonoBehaviour
	{
		static TweenRunner runner;
		readonly List<Tween> tweens = new List<Tween>();

		internal static T Play<T>(T tween) where T : Tween
		{
			if (runner == null || !runner.gameObject.activeInHierarchy)
			{
				runner = new GameObject("[DOTween]").AddComponent<TweenRunner>();
			}
			runner.tweens.Add(tween);
			return tween;
		}

		void Update()
		{
			foreach (Tween tween in tweens.ToList())
			{
				if (tween.Advance(Time.deltaTime))
				{
					tweens.Remove(tween);
				}
			}
		}
	}

	public static class TweenExtensions
	{
		/// <summary>
		/// snapping is ignored here, whereas in DOTween a true value rounds the tweened values to
		/// whole numbers.
		/// </summary>
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 start = target.position;
			return TweenRunner.Play(new Tweener { duration = duration, apply = p => target.position = start + (endValue - start) * p });
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			float start = target.localPosition.y;
			return TweenRunner.Play(new Tweener { duration = duration, apply = p => target.localPosition = new Vector3(target.localPosition.x, start + (endValue - start) * p, target.localPosition.z) });
		}

		/// <summary>Moves to endValue in numJumps arcs of jumpPower height.</summary>
		public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
		{
			Vector3 start = target.localPosition;
			return TweenRunner.Play(new Sequence { duration = duration, apply = p => target.localPosition = start + (endValue - start) * p + new Vector3(0f, jumpPower * Math.Abs((float)Math.Sin(Math.PI * numJumps * p)), 0f) });
		}

		/// <summary>Moves through the points in turn, at an even speed along the whole path.</summary>
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
		{
			var points = new List<Vector3> { target.position };
			points.AddRange(path);
			float total = 0f;
			for (int i = 1; i < points.Count; i++)
			{
				total += Vector2.Distance(points[i - 1], points[i]);
			}
			return TweenRunner.Play(new Tweener { duration = duration, apply = p =>
			{
				float left = p * total;
				for (int i = 1; i < points.Count; i++)
				{
					float length = Vector2.Distance(points[i - 1], points[i]);
					if (left <= length || i == points.Count - 1)
					{
						target.position = points[i - 1] + (points[i] - points[i - 1]) * (length > 0f ? Math.Min(left / length, 1f) : 1f);
						return;
					}
					left -= length;
				}
			} });
		}

		public static T SetEase<T>(this T t, Ease ease) where T : Tween
		{
			t.ease = ease;
			return t;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
