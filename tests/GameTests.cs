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
	readonly StringWriter log = new StringWriter();
	readonly PoopGame game;

	public GameTests()
	{
		Console.SetError(log);
		game = Example.Load();
	}

	static Transform Find(string name) => GameObject.Find(name).transform;

	static void SetX(string name, float x)
	{
		Transform thing = Find(name);
		thing.position = new Vector3(x, thing.position.y, thing.position.z);
	}

	[Fact]
	public void MenuShowsLogoAndButtonsAndTheBanner()
	{
		Example.Run("wait 0.1");
		string screen = Example.Screen();
		Assert.Contains("logo 0.05 0.45", screen);
		Assert.Contains("boton1 -0.49 -0.25", screen);
		Assert.Contains("boton2 0.58 -0.25", screen);
		Assert.DoesNotContain("text:", screen);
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
		Assert.Equal(one.speed * 0.5 * 0.25, oneX - Find(one.name).position.x, 3);
		Assert.Equal(two.speed * 0.5 * 0.25, twoX - Find(two.name).position.x, 3);
	}

	[Fact]
	public void SeagullHoversAndTurnsAtTheEdges()
	{
		float up = 0, down = 0, right = 0, left = 0;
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
}
