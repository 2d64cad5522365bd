// Does the engine's part for the game: loads the scene, runs its frames (60 a second) from typed
// commands and prints what the camera shows after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Builds the scene's objects once in Load, then turns each typed line into engine frames and
/// prints what stays inside the view.
/// </summary>
public static class Example
{
	/// <summary>
	/// One frame at 60 a second; wait turns seconds into a count of frames, so wait 0.3 runs 18 and
	/// wait 0.02 rounds 1.2 down to one.
	/// </summary>
	const float frame = 1 / 60f;
	/// <summary>
	/// Name prefixes that Screen lists only when the thing has a TextMesh; isla covers both isla1
	/// and isla2.
	/// </summary>
	static readonly string[] unseen = { "Main Camera", "suelo", "fondo", "isla", "plusScore" };
	/// <summary>
	/// Each passer-by starts at x, and its marked twin, named with Cagado added, starts at twinX;
	/// every x lies past the right edge Screen shows (1.78).
	/// </summary>
	static readonly (string name, string tag, float x, float twinX)[] passersBy =
	{
		("corredor", "Corredor", 2.845237f, 2.845237f),
		("ciclista", "Ciclista", 3.223248f, 3.223248f),
		("culturista", "Culturista", 2.10656f, 3.223248f),
		("patinador", "Patinador", 2.881665f, 3.223248f),
		("perro", "Perro", 2.881665f, 3.223248f),
	};
	static PoopGame game;
	static Vector3 pointer;

	public static void Main()
	{
		Load();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.Write(Run(line) ? Screen() : "can't read: " + line + "\n");
		}
	}

	// The scene, with PoopGame's fields wired by name as the engine's inspector does.
	public static PoopGame Load()
	{
		Engine.Clear();
		// The pointer starts outside every collider, so no OnMouseOver reaches a button until a
		// click or tap moves it.
		pointer = new Vector3(100, 100, 0);
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<AudioSource>();
		// Assigned before any Put, since Put writes the matching fields into this instance.
		game = camera.AddComponent<PoopGame>();
		Put("logo", 0.05f, 0.45f);
		Put("suelo", -1.75f, -0.9f);
		Put("fondo", 0, 0.1f);
		game.islas = new[] { Put("isla1", -0.8f, -0.3f).transform, Put("isla2", 1.3f, -0.3f).transform };
		Put("gaviota", -0.2f, 0.6f).AddComponent<Movement>();
		Put("caca", -10, 0.5f, "Untagged", 0.06f).AddComponent<Collision>();
		Put("cacaSuelo", -10, -0.78f);
		foreach (var passerBy in passersBy)
		{
			Put(passerBy.name, passerBy.x, -0.6f, passerBy.tag, 0.2f, 0.36f);
			Put(passerBy.name + "Cagado", passerBy.twinX, -0.6f);
		}
		Put("marcador", 1.419344f, 0.9f);
		Put("marcadorError", 1.411135f, 0.8f);
		Put("scoreText", -1.457997f, 0.9f);
		Put("plusScore", -10, 0);
		// highScore is a child of scoreBackground, so moving the background carries the text at
		// the same offset.
		Put("highScore", -10, 0).transform.SetParent(Put("scoreBackground", -10, 0).transform);
		Put("boton1", -0.4927234f, -0.25f, "PlayButton", 0.5f, 0.25f).AddComponent<Click>();
		Put("boton2", 0.5757387f, -0.25f, "ScoreButton", 0.5f, 0.25f).AddComponent<Click>();
		game.scoreText.text = "0";
		game.font = new Font();
		game.splat = new AudioClip { name = "splat" };
		return game;
	}

	/// <summary>
	/// A width above zero gives the object a box collider; a height of 0 makes the box square, so
	/// caca gets 0.06 by 0.06. A public PoopGame field with the same name then gets a new TextMesh
	/// if that is its type, and the transform if not.
	/// </summary>
	static GameObject Put(string name, float x, float y, string tag = "Untagged", float width = 0, float height = 0)
	{
		GameObject thing = new GameObject(name) { tag = tag };
		thing.transform.position = new Vector3(x, y, 0);
		if (width > 0)
		{
			thing.AddComponent<Collider>().size = new Vector3(width, height > 0 ? height : width, 0);
		}
		FieldInfo field = typeof(PoopGame).GetField(name);
		field?.SetValue(game, field.FieldType == typeof(TextMesh) ? thing.AddComponent<TextMesh>() : thing.transform);
		return thing;
	}

	// wait S, click X Y, tap X Y or key NAME; false for a line it can't read.
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A word that is not a float, read with the invariant culture, becomes NaN; Contains finds
		// NaN because float.Equals, unlike ==, counts NaN as equal to itself.
		float[] numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number) ? number : float.NaN).ToArray();
		// Only key may carry a NaN, since its argument is a name; an empty line has no numbers, so
		// words[0] is never read.
		if (numbers.Contains(float.NaN) && words[0] != "key")
		{
			return false;
		}
		// Matches the command together with its count of arguments, for example click 2; an empty
		// line gives " 0" and falls through to false.
		switch (words.FirstOrDefault() + " " + numbers.Length)
		{
			case "wait 1":
				for (int i = 0; i < Math.Round(numbers[0] / frame); i++)
				{
					Engine.Frame(frame, pointer, false, false, null);
				}
				return true;
			case "click 2":
			case "tap 2":
				// The pointer stays where it was put, so later waits keep sending OnMouseOver at
				// that spot.
				pointer = new Vector3(numbers[0], numbers[1], 0);
				Engine.Frame(frame, pointer, words[0] == "click", words[0] == "tap", null);
				return true;
			case "key 1":
				Engine.Frame(frame, pointer, false, false, words[1]);
				return true;
		}
		return false;
	}

	// Each text in view, then the name and x, y of each other thing in view.
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder(string.Format(CultureInfo.InvariantCulture, "-- {0:0.00} s\n", Engine.time));
		foreach (GameObject thing in Engine.scene)
		{
			Vector3 at = thing.transform.position;
			TextMesh text = (TextMesh)thing.GetComponent("TextMesh");
			// Leaves out things beyond 1.78 in x or 1 in y, either way, and anything without a
			// TextMesh whose name starts with an unseen prefix.
			if (Math.Abs(at.x) > 1.78f || Math.Abs(at.y) > 1 || text == null && unseen.Any(thing.name.StartsWith))
			{
				continue;
			}
			// Lines follow the scene's order; a text's line breaks become spaces, so each text
			// stays on one line.
			screen.AppendLine(text != null ? "text: " + text.text?.Replace('\n', ' ') : string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00} {2:0.00}", thing.name, at.x, at.y));
		}
		return screen.ToString();
	}
}
