// Stand-in for the Unity engine (not the engine itself): the plain types, input, time, random
// numbers, the log and PlayerPrefs that the game's scripts call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	// A box of this size around the object's position.
	public class Collider : Component
	{
		public Vector3 size;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound: " + clip.name);
	}

	public enum FilterMode
	{
		Point
	}

	public class Texture : Object
	{
		public FilterMode filterMode;
	}

	public class Material : Object
	{
		public Texture mainTexture = new Texture();
	}

	public class Font : Object
	{
		public Material material = new Material();
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		// The upper bound is left out.
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.Error.WriteLine(message);
	}

	// Kept in a small file in the working folder, so values outlive a run.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(file))
			{
				return new Dictionary<string, int>();
			}
			return File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	// Set by the frame loop: a click is the left button, a tap one touch beginning.
	public static class Input
	{
		internal static bool mouseDown;
		internal static string key;

		public static int touchCount { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static bool GetKeyDown(string name) => name == key;

		public static Touch GetTouch(int index) => new Touch { phase = TouchPhase.Began };
	}
}
