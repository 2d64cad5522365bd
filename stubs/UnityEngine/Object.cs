// Stand-in for the Unity engine (not the engine itself): the scene's objects and components,
// with only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Given a component, returns the clone's matching component.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only the source's own components and no child objects, unlike Unity, which
			// clones the whole hierarchy.
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
			for (int i = 1; i < source.components.Count; i++)
			{
				clone.Add(source.components[i].Clone());
			}
			clone.transform.position = position;
			return original is Component part ? clone.components[source.components.IndexOf(part)] : clone;
		}

		/// <summary>
		/// Removes the object at once, unlike Unity, which destroys it only after the current
		/// Update loop. Here a destroyed GameObject's children stay in the scene, while Unity
		/// destroys them with it.
		/// </summary>
		public static void Destroy(Object target)
		{
			if (target is GameObject thing)
			{
				Engine.scene.Remove(thing);
			}
			else if (target is Component part)
			{
				part.gameObject.components.Remove(part);
			}
		}

		public static void Destroy(Object target, float seconds)
		{
			Engine.Later(target, seconds);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public static GameObject Find(string name) => Engine.scene.Find(thing => thing.name == name);

		public Component GetComponent(string type) => components.Find(part => part.GetType().Name == type);

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component part)
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => (AudioSource)gameObject.GetComponent("AudioSource");

		internal bool Alive => Engine.scene.Contains(gameObject) && gameObject.components.Contains(this);

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		Vector3 place;
		readonly List<Transform> children = new List<Transform>();

		// A child keeps its offset from its parent.
		public Vector3 position
		{
			get => place;
			set
			{
				foreach (Transform child in children)
				{
					child.position = new Vector3(child.place.x + value.x - place.x, child.place.y + value.y - place.y, child.place.z + value.z - place.z);
				}
				place = value;
			}
		}

		public void SetParent(Transform parent) => parent.children.Add(this);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);

		internal override Component Clone()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}

		// Calls a message such as Start or Update by name, public or not, as the engine does.
		internal void Send(string message, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}
