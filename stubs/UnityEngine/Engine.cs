// Stand-in for the Unity engine's frame loop (not the engine itself): one call runs one frame of
// the scene with its input, calling the scripts' messages in the engine's order.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject>();
		public static float time;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static readonly List<(Object target, float at)> timed = new List<(Object, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Clear()
		{
			scene.Clear();
			routines.Clear();
			timed.Clear();
			touching.Clear();
			time = 0;
		}

		public static void Frame(float deltaTime, Vector3 pointer, bool click, bool tap, string key)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			Input.mouseDown = click;
			Input.touchCount = tap ? 1 : 0;
			Input.key = key;
			foreach (MonoBehaviour script in Components().OfType<MonoBehaviour>().Where(script => !script.started))
			{
				script.started = true;
				script.Send("Start");
			}
			Collider[] colliders = Components().OfType<Collider>().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (Collider one in colliders)
			{
				foreach (Collider other in colliders.Where(other => other != one && Overlap(one, other)))
				{
					// Any two overlapping colliders get OnTriggerEnter once on each side when they
					// begin to touch. Unity sends trigger messages only when one collider is a
					// trigger and one side has a Rigidbody.
					if (now.Add((one, other)) && !touching.Contains((one, other)))
					{
						Send(one.gameObject, "OnTriggerEnter", other);
					}
				}
			}
			touching = now;
			foreach (Collider one in colliders.Where(one => Overlap(one, pointer, default)))
			{
				Send(one.gameObject, "OnMouseOver");
			}
			foreach (GameObject thing in scene.ToArray())
			{
				Send(thing, "Update");
			}
			foreach (var waiting in routines.ToArray().Where(waiting => time >= waiting.at))
			{
				routines.Remove(waiting);
				if (waiting.owner.Alive)
				{
					Step(waiting.owner, waiting.routine);
				}
			}
			foreach (var later in timed.ToArray().Where(later => time >= later.at))
			{
				timed.Remove(later);
				Object.Destroy(later.target);
			}
		}

		// Runs a coroutine to its next yield and keeps it until its wait is over.
		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static void Later(Object target, float seconds) => timed.Add((target, time + seconds));

		static IEnumerable<Component> Components() => scene.ToArray().SelectMany(thing => thing.components.ToArray());

		static void Send(GameObject thing, string message, params object[] args)
		{
			foreach (MonoBehaviour script in thing.components.OfType<MonoBehaviour>().ToArray())
			{
				if (script.Alive && script.started)
				{
					script.Send(message, args);
				}
			}
		}

		static bool Overlap(Collider one, Collider other) => Overlap(one, other.transform.position, other.size);

		// Whether the collider's box meets a box of the given size around a point.
		static bool Overlap(Collider one, Vector3 point, Vector3 size)
		{
			Vector3 centre = one.transform.position;
			return System.Math.Abs(centre.x - point.x) * 2 <= one.size.x + size.x && System.Math.Abs(centre.y - point.y) * 2 <= one.size.y + size.y;
		}
	}
}
