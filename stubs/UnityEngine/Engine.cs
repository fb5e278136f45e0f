// Stand-in for the Unity engine (UnityEngine): the scene, its fixed-step frame loop, coroutines,
// 2D triggers and rays, time and randomness, written from what the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>Plays the engine's part: holds the scene and advances it.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
		}

		internal class Timer
		{
			public MonoBehaviour owner;
			public string name;
			public float wake;
			public Action run;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Timer> timers = new List<Timer>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		const float Epsilon = 0.0001f;

		/// <summary>Advances the scene by the given seconds in steps of Time.fixedDeltaTime.</summary>
		public static void Run(float seconds)
		{
			for (float done = 0f; done < seconds - Epsilon; done += Time.fixedDeltaTime)
			{
				Step();
			}
		}

		static void Step()
		{
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			if (Time.timeScale > 0f)
			{
				Send("FixedUpdate");
			}
			foreach (Rigidbody2D body in Live<Rigidbody2D>())
			{
				body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0f) * Time.deltaTime;
			}
			Collider2D[] colliders = Colliders().ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						Trigger(a, b);
						Trigger(b, a);
					}
				}
			}
			touching.Clear();
			touching.UnionWith(now);
			Send("Update");
			Time.time += Time.deltaTime;
			foreach (Routine routine in routines.Where(r => r.wake <= Time.time + Epsilon).ToList())
			{
				if (routines.Remove(routine))
				{
					Resume(routine);
				}
			}
			foreach (Timer timer in timers.Where(t => t.wake <= Time.time + Epsilon).ToList())
			{
				if (timers.Remove(timer) && !timer.owner.gameObject.destroyed)
				{
					timer.run();
				}
			}
		}

		/// <summary>Runs a coroutine to its next yield: null waits one step, WaitForSeconds scaled seconds.</summary>
		internal static void Resume(Routine routine)
		{
			if (routine.body.MoveNext())
			{
				routine.wake = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0f);
				routines.Add(routine);
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return Live<MonoBehaviour>().Where(b => b.enabled);
		}

		internal static List<T> Live<T>()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.gameObject.activeInHierarchy)
				{
					behaviour.Call(message);
				}
			}
		}

		static void Trigger(Collider2D self, Collider2D other)
		{
			foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call("OnTriggerEnter2D", other);
			}
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector2 gap = Center(a) - Center(b);
			return Math.Abs(gap.x) < (a.size.x + b.size.x) / 2f && Math.Abs(gap.y) < (a.size.y + b.size.y) / 2f;
		}

		static Vector2 Center(Collider2D collider)
		{
			Vector2 position = collider.transform.position;
			return new Vector2(position.x + collider.offset.x, position.y + collider.offset.y);
		}

		/// <summary>How far along the ray the collider's box begins, or null when the ray misses it.</summary>
		internal static float? Cast(Collider2D collider, Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 center = Center(collider);
			float near = 0f, far = distance;
			float[] from = { origin.x, origin.y }, along = { direction.x, direction.y };
			float[] low = { center.x - collider.size.x / 2f, center.y - collider.size.y / 2f };
			float[] high = { center.x + collider.size.x / 2f, center.y + collider.size.y / 2f };
			for (int axis = 0; axis < 2; axis++)
			{
				if (along[axis] == 0f)
				{
					if (from[axis] < low[axis] || from[axis] > high[axis])
					{
						return null;
					}
					continue;
				}
				float t1 = (low[axis] - from[axis]) / along[axis], t2 = (high[axis] - from[axis]) / along[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : (float?)null;
		}

		internal static IEnumerable<Collider2D> Colliders()
		{
			return Live<Collider2D>().Where(c => c.enabled);
		}

		/// <summary>Clears the scene and resets Time, for tests.</summary>
		public static void Reset()
		{
			foreach (GameObject root in objects.Where(o => o.transform.parent == null).ToList())
			{
				Object.Destroy(root);
			}
			objects.Clear();
			routines.Clear();
			timers.Clear();
			touching.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>The nearest enabled collider in the mask that the ray meets; with a zero direction, one that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity, int layerMask = -1)
		{
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			Vector2 unit = length > 0f ? new Vector2(direction.x / length, direction.y / length) : direction;
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D collider in Engine.Colliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0))
			{
				float? along = Engine.Cast(collider, origin, unit, distance);
				if (along < nearest)
				{
					nearest = along.Value;
					hit.collider = collider;
				}
			}
			return hit;
		}
	}

	public struct LayerMask
	{
		static readonly string[] names = { "Default", "UI", "Enemy", "Tile", "Goddess", "Bullet" };
		int mMask;

		public static int NameToLayer(string layerName)
		{
			return Array.IndexOf(names, layerName);
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.mMask;
		}

		public static implicit operator LayerMask(int mask)
		{
			return new LayerMask { mMask = mask };
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; } = 0.02f;
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		public static float value
		{
			get { return generator.Next() / (float)(int.MaxValue - 1); }
		}

		public static float Range(float min, float max)
		{
			return min + value * (max - min);
		}

		public static int Range(int min, int max)
		{
			return max > min ? generator.Next(min, max) : min;
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}

		public static float Ceil(float f)
		{
			return (float)Math.Ceiling(f);
		}
	}

	public static class Application
	{
		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}
	}
}
