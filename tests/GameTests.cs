using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scene through the engine stand-in's frames, with typed commands.
public class GameTests
{
	// Passers-by in PoopGame's order of kinds 1 to 5: name, points, speed in ground speeds.
	static readonly (string name, int points, float speed)[] kinds =
	{
		("corredor", 50, 2.4f), ("ciclista", 300, 7), ("culturista", 10, 1), ("patinador", 200, 5), ("perro", 600, 8),
	};
	/// <summary>
	/// Receives standard error, where Debug.Log writes, so the banner calls can be checked.
	/// </summary>
	readonly StringWriter log = new StringWriter();
	readonly PoopGame game;

	public GameTests()
	{
		// Redirected before any frame runs, so every line this test logs lands in log.
		Console.SetError(log);
		game = Example.Load();
	}

	/// <summary>
	/// A name missing from the scene gives null here, and so a NullReferenceException.
	/// </summary>
	static Transform Find(string name) => GameObject.Find(name).transform;

	static void SetX(string name, float x)
	{
		Transform thing = Find(name);
		thing.position = new Vector3(x, thing.position.y, thing.position.z);
	}

	static void Play()
	{
		// This point falls inside boton1's 0.5 by 0.25 box. The 18 frames of the wait let the
		// round begin, which does not happen on the click's own frame.
		Example.Run("click -0.49 -0.25");
		Example.Run("wait 0.3");
	}

	// Sends every passer-by back off the right edge, out of a dropping's way for a while.
	static void Park()
	{
		foreach (var kind in kinds)
		{
			// 3.4 lies past the 1.78 edge Screen shows, and beyond the farthest start of 3.22.
			SetX(kind.name, 3.4f);
		}
	}

	// Drops, then puts the passer-by of the first slot under the falling dropping; returns its kind.
	int Hit()
	{
		Park();
		Example.Run("key space");
		// 18 frames let the drop fall before a passer-by is moved under it.
		Example.Run("wait 0.3");
		int kind = game.target;
		SetX(kinds[kind - 1].name, ((GameObject)game.cacaArray[0]).transform.position.x);
		// One frame, so the new overlap sends OnTriggerEnter.
		Example.Run("wait 0.02");
		return kind;
	}

	[Fact]
	public void MenuShowsLogoAndButtonsAndTheBanner()
	{
		Example.Run("wait 0.1");
		string screen = Example.Screen();
		// Positions print with two decimals, so boton2 at 0.5757 shows as 0.58.
		Assert.Contains("logo 0.05 0.45", screen);
		Assert.Contains("boton1 -0.49 -0.25", screen);
		Assert.Contains("boton2 0.58 -0.25", screen);
		Assert.DoesNotContain("text:", screen);
		// Load places the score texts on screen, but the menu is expected to move them to -10.
		Assert.Equal(-10, game.marcador.transform.position.x);
		Assert.Equal(-10, game.marcadorError.transform.position.x);
		Assert.Equal(-10, game.scoreText.transform.position.x);
		Assert.Contains("banner loaded\nbanner shown", log.ToString());
	}

	[Fact]
	public void BeachScrollsAndWraps()
	{
		Example.Run("wait 0.05");
		float ground = game.sueloArray[1].position.x, back = game.fondoArray[0].position.x, island = game.islas[0].position.x;
		Example.Run("wait 1");
		// Over 60 frames the ground is expected to move 0.5, the background a quarter of that and
		// the islands a seventh.
		Assert.Equal(0.5, ground - game.sueloArray[1].position.x, 3);
		Assert.Equal(0.5 / 4, back - game.fondoArray[0].position.x, 3);
		Assert.Equal(0.5 / 7, island - game.islas[0].position.x, 3);
		Assert.InRange(game.sueloArray[0].position.x, 3, 3.5);
	}

	[Fact]
	public void TwoPassersByOfDifferentKindsWalkAtTheirSpeeds()
	{
		Example.Run("wait 0.02");
		Assert.NotEqual(game.target, game.target2);
		var one = kinds[game.target - 1];
		var two = kinds[game.target2 - 1];
		float oneX = Find(one.name).position.x, twoX = Find(two.name).position.x;
		Example.Run("wait 0.25");
		// Speeds are in ground speeds of 0.5 a second over 15 frames, so a ciclista at 7 moves 7 ×
		// 0.5 × 0.25 = 0.875.
		Assert.Equal(one.speed * 0.5 * 0.25, oneX - Find(one.name).position.x, 3);
		Assert.Equal(two.speed * 0.5 * 0.25, twoX - Find(two.name).position.x, 3);
	}

	[Fact]
	public void SeagullHoversAndTurnsAtTheEdges()
	{
		float up = 0, down = 0, right = 0, left = 0;
		// 240 one-frame steps make 4 s, tracking the gull's furthest offsets from its start at
		// -0.2, 0.6.
		for (int i = 0; i < 240; i++)
		{
			Example.Run("wait 0.02");
			float y = game.gaviota.position.y - 0.6f, x = game.gaviota.position.x + 0.2f;
			(up, down, right, left) = (Math.Max(up, y), Math.Min(down, y), Math.Max(right, x), Math.Min(left, x));
		}
		Assert.InRange(up, 0.099, 0.102);
		Assert.InRange(down, -0.102, -0.099);
		Assert.InRange(right, 0.079, 0.082);
		Assert.InRange(left, -0.082, -0.079);
	}

	[Fact]
	public void PlayStartsARoundByClickOrTap()
	{
		// This is below both buttons, since boton1's box spans y -0.375 to -0.125, so the click
		// starts nothing.
		Example.Run("click 0 -0.8");
		Example.Run("wait 0.3");
		Assert.Equal(0, game.inGame);
		Example.Run("click -0.49 -0.25");
		Assert.Equal(0, game.inGame);
		Example.Run("wait 0.2");
		Assert.Equal(1, game.inGame);
		string screen = Example.Screen();
		Assert.Contains("text: Poops: 10\ntext: Skips: 3\ntext: 0\n", screen);
		Assert.DoesNotContain("logo", screen);
		Assert.DoesNotContain("boton", screen);
		Assert.Contains("banner hidden", log.ToString());
		Example.Load();
		Example.Run("tap -0.49 -0.25");
		Example.Run("wait 0.2");
		Assert.Equal(1, game.inGame);
	}

	[Fact]
	public void DropsFallLandAndScrollAway()
	{
		// Before a round starts, space makes no drop.
		Example.Run("key space");
		Assert.Empty(game.cacaArray);
		Play();
		Park();
		Vector3 gull = game.gaviota.position;
		Example.Run("key space");
		Vector3 drop = ((GameObject)game.cacaArray[0]).transform.position;
		Assert.Equal(gull.x - 0.13f, drop.x);
		Assert.Equal(gull.y - 0.1f, drop.y);
		Example.Run("wait 0.5");
		Assert.Contains("text: Left: 9", Example.Screen());
		Assert.Equal(-0.78f, ((GameObject)game.cacaSueloArray[0]).transform.position.y);
		Park();
		// A tap drops too, and the new drop is expected to be the only one falling.
		Example.Run("tap 0 0");
		Assert.Single(game.cacaArray);
		Example.Run("wait 3.5");
		Assert.Empty(game.cacaSueloArray);
		Assert.DoesNotContain("cacaSuelo", Example.Screen());
	}

	[Fact]
	public void HitScoresByKindAndTheMarkedTwinWalksOn()
	{
		Play();
		// With one skip already used, the hit is expected to show Skips: 3 again.
		game.skipped = 1;
		var kind = kinds[Hit() - 1];
		float x = Find(kind.name + "Cagado").position.x;
		string screen = Example.Screen();
		Assert.Contains("text: Skips: 3\ntext: " + kind.points + "\n", screen);
		Assert.Contains("text: +" + kind.points, screen);
		Assert.InRange(x, -0.5, 0);
		Assert.Empty(game.cacaArray);
		// After just over a second, the +points text and its clone are expected to be gone and the
		// twin further left.
		Example.Run("wait 1.05");
		Assert.DoesNotContain("text: +", Example.Screen());
		Assert.DoesNotContain(Engine.scene, thing => thing.name == "plusScore(Clone)");
		Assert.True(Find(kind.name + "Cagado").position.x < x);
	}

	[Fact]
	public void RoundEndsAtNoDropsOrNoSkipsAndKeepsTheBest()
	{
		// Without the file GetInt gives 0, so the saved best starts at 0.
		File.Delete("PlayerPrefs.txt");
		Play();
		int points = kinds[Hit() - 1].points;
		Park();
		for (int i = 0; i < 10; i++)
		{
			Example.Run("key space");
		}
		Example.Run("wait 0.6");
		string screen = Example.Screen();
		Assert.Contains("text: Left: 0", screen);
		// In scene order the score text comes just before scoreBackground at 0.05, 0.00.
		Assert.Contains("text: Your score: " + points + " points\nscoreBackground 0.05 0.00", screen);
		Assert.Equal(points, PlayerPrefs.GetInt("Player Score"));
		Example.Run("tap 0 0");
		Assert.Contains("text: Your score", Example.Screen());
		// The marked twin walks off first: a new round parks each passer-by at its twin.
		Example.Run("wait 3");
		Example.Run("tap 0 0");
		Play();
		for (int skips = 2; skips >= 0; skips--)
		{
			// -1.9 lies past the left edge at -1.78, so the second slot's passer-by counts as
			// skipped; the third skip ends the round with 0 points.
			SetX(kinds[game.target2 - 1].name, -1.9f);
			Example.Run("wait 0.05");
			Assert.Contains("text: Skips: " + skips, Example.Screen());
		}
		Assert.Contains("text: Your score: 0 points", Example.Screen());
		Assert.Contains("banner shown", log.ToString().Substring(log.ToString().LastIndexOf("banner hidden")));
		// A score of 0 leaves the saved best unchanged.
		Assert.Equal(points, PlayerPrefs.GetInt("Player Score"));
	}

	[Fact]
	public void ScoreShowsTheBestUntilAClickAfterASecond()
	{
		// This is written to the prefs file, which outlasts each test.
		PlayerPrefs.SetInt("Player Score", 120);
		Example.Run("click 0.58 -0.25");
		string screen = Example.Screen();
		Assert.Contains("text: High score: 120 points\nscoreBackground 0.05 0.00", screen);
		Assert.DoesNotContain("logo", screen);
		Assert.DoesNotContain("boton", screen);
		// A click right away leaves the score screen up; a click after 1.1 s returns to the menu.
		Example.Run("click 0 0");
		Assert.Contains("High score", Example.Screen());
		Example.Run("wait 1.1");
		Example.Run("click 0 0");
		screen = Example.Screen();
		Assert.Contains("logo 0.05 0.45", screen);
		Assert.Contains("boton1 -0.49 -0.25", screen);
		Assert.Contains("boton2 0.58 -0.25", screen);
		Assert.DoesNotContain("text:", screen);
		Assert.DoesNotContain("scoreBackground", screen);
	}
}
