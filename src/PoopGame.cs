/*
 * Runs an endless side-scrolling drop game in which the player drops objects from a fixed spawner
 * onto walkers crossing the ground, scoring on hits and losing a life each time a drop lands.
 * Start builds the scrolling ground and background. Update, once per frame, scrolls scenery, moves
 * falling and landed drops, turns taps or the space key into drops, and keeps two walker slots
 * filled through generateTarget, moveTargets and moveTargetsCagado. All methods share the integer
 * state in inGame, target/target2 and targetCagado/targetCagado2. startGame, finishGame, showScore
 * and loadMainMenu move that state between menu, play and score screens; they show or hide objects
 * by moving them to on-screen x values or to x = -10.
 */
using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;

[Serializable]
public class PoopGame : MonoBehaviour
{
	public Transform logo;
	public Transform suelo;
	public Transform fondo;
	/// <summary>
	/// Drops spawn just below and left of this transform's position.
	/// </summary>
	public Transform gaviota;
	public Transform caca;
	public Transform cacaSuelo;
	public Transform corredor;
	/// <summary>
	/// Each ...Cagado transform is the hit version of the walker above it; after a hit it takes the
	/// walker's place and scrolls off while the walker waits off-screen right.
	/// </summary>
	public Transform corredorCagado;
	public Transform culturista;
	public Transform culturistaCagado;
	public Transform patinador;
	public Transform patinadorCagado;
	public Transform perro;
	public Transform perroCagado;
	public Transform ciclista;
	public Transform ciclistaCagado;
	/// <summary>
	/// Update moves only the first two entries.
	/// </summary>
	public Transform[] islas;
	public Transform[] sueloArray;
	public Transform[] fondoArray;
	/// <summary>
	/// Falling drops, held as GameObjects in the order they were dropped.
	/// </summary>
	public ArrayList cacaArray;
	/// <summary>
	/// Landed drops, oldest first; they scroll with the ground.
	/// </summary>
	public ArrayList cacaSueloArray;
	/// <summary>
	/// Drops left: each landing takes one, and reaching 0 ends the round through numbers.
	/// </summary>
	public int vidas;
	/// <summary>
	/// Walkers that may still get past unhit; a hit resets it to 3, and reaching 0 ends the round.
	/// </summary>
	public int skipped;
	public TextMesh marcador;
	public TextMesh marcadorError;
	public int random;
	public Font font;
	public TextMesh scoreText;
	public TextMesh plusScore;
	public int score;
	/// <summary>
	/// Walker kind in the first slot: 0 means empty and refilled next frame, 1 to 5 pick corredor,
	/// ciclista, culturista, patinador or perro.
	/// </summary>
	public int target;
	public int target2;
	/// <summary>
	/// Nonzero while the first slot's walker has been hit; it holds that walker's kind until the
	/// hit twin leaves the screen.
	/// </summary>
	public int targetCagado;
	public int targetCagado2;
	/// <summary>
	/// Ground scroll per frame, set to half of deltaTime: 0.5 units per second; at 60 fps about
	/// 0.0083 per frame.
	/// </summary>
	public float velocidadSuelo;
	/// <summary>
	/// Flag set during the falling-drop loop when a drop reaches the ground this frame.
	/// </summary>
	public int delete;
	public AudioClip splat;
	public int inGame;
	public int change;
	public Transform boton1;
	public Transform boton2;
	public BannerView banner;
	public AdRequest request;
	public Transform scoreBackground;
	public TextMesh highScore;

	/// <summary>
	/// Vector3 is a struct, so position returns a copy; the copy is edited and written back, or the
	/// move would be lost.
	/// </summary>
	private static void SetPositionX(Transform item, float x)
	{
		Vector3 position = item.position;
		position.x = x;
		item.position = position;
	}

	/// <summary>
	/// Sets up the ad banner, clears all counters, hides the HUD, and clones the ground tile and
	/// background before any Update runs.
	/// </summary>
	public virtual void Start()
	{
		banner = new BannerView("YOUR_AD_UNIT_ID", AdSize.Banner, AdPosition.Top);
		request = new AdRequest.Builder().Build();
		banner.LoadAd(request);
		banner.Show();
		// inGame states as used here: 0 menu, 1 playing, 2 round over for its first second, 3
		// high-score screen, 4 round over. Only 1 lets the player drop, and only 3 or 4 let a tap
		// return to the menu.
		inGame = 0;
		change = 1;
		int x;
		int y;
		SetPositionX(scoreText.transform, -10);
		SetPositionX(marcador.transform, -10);
		SetPositionX(marcadorError.transform, -10);
		sueloArray = new Transform[10];
		fondoArray = new Transform[2];
		cacaArray = new ArrayList();
		cacaSueloArray = new ArrayList();
		target = 0;
		target2 = 0;
		targetCagado = 0;
		targetCagado2 = 0;
		delete = 0;
		vidas = 10;
		skipped = 3;
		// Point filtering keeps the font texture's pixels sharp instead of blurred when scaled.
		font.material.mainTexture.filterMode = FilterMode.Point;
		numbers();
		// Nine tiles, 0.62 apart, covering x from the template's x to 4.96 past it; Update wraps
		// them round.
		for (x = 0; x < 9; x++)
		{
			sueloArray[x] = Instantiate(suelo, new Vector3(suelo.position.x + x * 0.62f, suelo.position.y, 1), Quaternion.identity) as Transform;
		}
		for (y = 0; y < 2; y++)
		{
			// Two background copies 6.4 apart, so one fills the gap as the other scrolls off.
			fondoArray[y] = Instantiate(fondo, new Vector3(fondo.position.x + y * 6.4f, fondo.position.y, 2), Quaternion.identity) as Transform;
		}
		// The template itself is moved off-screen so only the two clones are seen.
		SetPositionX(fondo, -10);
	}

	public virtual void Update()
	{
		velocidadSuelo = Time.deltaTime / 2;
		if (inGame != 0)
		{
			scoreText.text = score.ToString();
		}
		int scrolledOff = 0;
		delete = 0;
		float landedX = 0;
		// A tile that reaches -1.8 jumps to 3.5, 5.3 further right; nine tiles times 0.62 is 5.58,
		// so the strip stays unbroken.
		for (int i = 0; i < 9; i++)
		{
			SetPositionX(sueloArray[i], sueloArray[i].position.x - velocidadSuelo);
			if (!(sueloArray[i].position.x > -1.8f))
			{
				SetPositionX(sueloArray[i], 3.5f);
			}
		}
		for (int i = 0; i < 2; i++)
		{
			// Background scrolls at a quarter of ground speed and islands at a seventh, giving
			// depth; each wraps at its own bounds.
			SetPositionX(fondoArray[i], fondoArray[i].position.x - velocidadSuelo / 4);
			if (!(fondoArray[i].position.x >= -5.3f))
			{
				SetPositionX(fondoArray[i], 8.319683f);
			}
		}
		for (int i = 0; i < 2; i++)
		{
			SetPositionX(islas[i], islas[i].position.x - velocidadSuelo / 7);
			if (!(islas[i].position.x >= -3))
			{
				SetPositionX(islas[i], 2.55f);
			}
		}
		// Drops fall at 7 times ground speed, 3.5 units per second; a drop at or below y -0.78
		// counts as landed.
		foreach (GameObject poop in cacaArray)
		{
			Vector3 position = poop.transform.position;
			position.y = position.y - velocidadSuelo * 7;
			poop.transform.position = position;
			if (!(poop.transform.position.y > -0.78f))
			{
				delete = 1;
				// If several land in one frame, the x of the last one in the list is kept.
				landedX = poop.transform.position.x;
			}
		}
		foreach (GameObject groundPoop in cacaSueloArray)
		{
			SetPositionX(groundPoop.transform, groundPoop.transform.position.x - velocidadSuelo);
			if (!(groundPoop.transform.position.x > -1.76f))
			{
				scrolledOff = 1;
			}
		}
		// Only one landing is handled per frame: the first list entry, the oldest drop, is
		// destroyed, a landed copy is placed at the recorded x, and a life is taken.
		if (delete == 1)
		{
			audio.PlayOneShot(splat);
			Destroy((UnityEngine.Object)cacaArray[0]);
			cacaArray.RemoveAt(0);
			delete = 0;
			Transform landed = Instantiate(cacaSuelo, new Vector3(landedX, -0.78f, 1), Quaternion.identity) as Transform;
			cacaSueloArray.Add(landed.gameObject);
			vidas--;
			numbers();
		}
		// When any landed drop passes x -1.76, the oldest is destroyed, at most one per frame.
		if (scrolledOff == 1)
		{
			Destroy((UnityEngine.Object)cacaSueloArray[0]);
			cacaSueloArray.RemoveAt(0);
			scrolledOff = 0;
		}
		// Drops are made only while inGame is 1, from the space key or from any touch that began
		// this frame.
		if (Input.GetKeyDown("space") && inGame == 1)
		{
			Transform dropped = Instantiate(caca, new Vector3(gaviota.position.x - 0.13f, gaviota.position.y - 0.1f, 0), Quaternion.identity) as Transform;
			cacaArray.Add(dropped.gameObject);
		}
		if (Input.GetMouseButtonDown(0) && inGame == 3 || Input.GetMouseButtonDown(0) && inGame == 4)
		{
			loadMainMenu();
		}
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began && inGame == 1)
			{
				Transform dropped = Instantiate(caca, new Vector3(gaviota.position.x - 0.13f, gaviota.position.y - 0.1f, 0), Quaternion.identity) as Transform;
				cacaArray.Add(dropped.gameObject);
			}
			if (Input.GetTouch(i).phase == TouchPhase.Began && (inGame == 3 || inGame == 4))
			{
				loadMainMenu();
			}
		}
		// An empty slot is refilled every frame, so the second slot is picked after the first is
		// set and never matches it.
		if (target == 0)
		{
			generateTarget(1);
		}
		if (target2 == 0)
		{
			generateTarget(2);
		}
		// Hit twins move first; one that leaves the screen clears its slot, which Update refills
		// next frame.
		if (targetCagado != 0 || targetCagado2 != 0)
		{
			moveTargetsCagado();
		}
		moveTargets();
	}

	/// <summary>
	/// Picks a walker kind for slot 1 or 2 by weighted chance and re-rolls until it differs from
	/// the other slot, so no walker transform is driven by both slots.
	/// </summary>
	public virtual void generateTarget(int which)
	{
		if (which == 1)
		{
			// Range(1, 75) returns 1 to 74, so the bands give kinds 1 to 5 out of 20, 15, 5, 20
			// and 14 values; for example 38 falls in 36 to 40 and gives 3.
			random = UnityEngine.Random.Range(1, 75);
			if (random > 0 && random <= 20)
			{
				target = 1;
			}
			if (random > 20 && random <= 35)
			{
				target = 2;
			}
			if (random > 35 && random <= 40)
			{
				target = 3;
			}
			if (random > 40 && random <= 60)
			{
				target = 4;
			}
			if (random > 60 && random <= 75)
			{
				target = 5;
			}
			// If the other slot is empty (0) this never loops, since a kind is always 1 to 5.
			while (target == target2)
			{
				random = UnityEngine.Random.Range(1, 75);
				if (random > 0 && random <= 20)
				{
					target = 1;
				}
				if (random > 20 && random <= 35)
				{
					target = 2;
				}
				if (random > 35 && random <= 40)
				{
					target = 3;
				}
				if (random > 40 && random <= 60)
				{
					target = 4;
				}
				if (random > 60 && random <= 75)
				{
					target = 5;
				}
			}
		}
		else
		{
			// Slot 2's first roll uses bands of 17, 18, 5, 20 and 14 values.
			random = UnityEngine.Random.Range(1, 75);
			if (random > 0 && random <= 17)
			{
				target2 = 1;
			}
			if (random > 17 && random <= 35)
			{
				target2 = 2;
			}
			if (random > 35 && random <= 40)
			{
				target2 = 3;
			}
			if (random > 40 && random <= 60)
			{
				target2 = 4;
			}
			if (random > 60 && random <= 75)
			{
				target2 = 5;
			}
			// Slot 2's re-roll bands are 20, 15, 10, 20 and 9 values, unlike its first roll.
			while (target2 == target)
			{
				random = UnityEngine.Random.Range(1, 75);
				if (random > 0 && random <= 20)
				{
					target2 = 1;
				}
				if (random > 20 && random <= 35)
				{
					target2 = 2;
				}
				if (random > 35 && random <= 45)
				{
					target2 = 3;
				}
				if (random > 45 && random <= 65)
				{
					target2 = 4;
				}
				if (random > 65 && random <= 75)
				{
					target2 = 5;
				}
			}
		}
	}

	/// <summary>
	/// Moves each unhit walker left at its own speed; one that reaches x -1.9 unhit empties its
	/// slot, goes back to its start x and, during play, costs a skip.
	/// </summary>
	public virtual void moveTargets()
	{
		// Speeds as multiples of ground speed: corredor 2.4, ciclista 7, culturista 1, patinador 5
		// and perro 8; for example the ciclista moves 3.5 units per second.
		if (target == 1 && targetCagado == 0)
		{
			SetPositionX(corredor, corredor.position.x - velocidadSuelo * 2.4f);
			if (!(corredor.position.x > -1.9f))
			{
				target = 0;
				SetPositionX(corredor, 2.845237f);
				// Skips are only counted while inGame is 1, so walkers can pass freely on the
				// menu.
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						// finishGame sets inGame to 2 before its first yield, so later checks in
						// this same call stop counting skips.
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target2 == 1 && targetCagado2 == 0)
		{
			SetPositionX(corredor, corredor.position.x - velocidadSuelo * 2.4f);
			if (!(corredor.position.x > -1.9f))
			{
				target2 = 0;
				SetPositionX(corredor, 2.845237f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target == 2 && targetCagado == 0)
		{
			SetPositionX(ciclista, ciclista.position.x - velocidadSuelo * 7);
			if (!(ciclista.position.x > -1.9f))
			{
				target = 0;
				SetPositionX(ciclista, 3.223248f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target2 == 2 && targetCagado2 == 0)
		{
			SetPositionX(ciclista, ciclista.position.x - velocidadSuelo * 7);
			if (!(ciclista.position.x > -1.9f))
			{
				target2 = 0;
				SetPositionX(ciclista, 3.223248f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target == 3 && targetCagado == 0)
		{
			SetPositionX(culturista, culturista.position.x - velocidadSuelo);
			if (!(culturista.position.x > -1.9f))
			{
				target = 0;
				SetPositionX(culturista, 2.10656f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target2 == 3 && targetCagado2 == 0)
		{
			SetPositionX(culturista, culturista.position.x - velocidadSuelo);
			if (!(culturista.position.x > -1.9f))
			{
				target2 = 0;
				SetPositionX(culturista, 2.10656f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target == 4 && targetCagado == 0)
		{
			SetPositionX(patinador, patinador.position.x - velocidadSuelo * 5);
			if (!(patinador.position.x > -1.9f))
			{
				target = 0;
				SetPositionX(patinador, 2.881665f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target2 == 4 && targetCagado2 == 0)
		{
			SetPositionX(patinador, patinador.position.x - velocidadSuelo * 5);
			if (!(patinador.position.x > -1.9f))
			{
				target2 = 0;
				SetPositionX(patinador, 2.881665f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target == 5 && targetCagado == 0)
		{
			SetPositionX(perro, perro.position.x - velocidadSuelo * 8);
			if (!(perro.position.x > -1.9f))
			{
				target = 0;
				SetPositionX(perro, 2.881665f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
		if (target2 == 5 && targetCagado2 == 0)
		{
			SetPositionX(perro, perro.position.x - velocidadSuelo * 8);
			if (!(perro.position.x > -1.9f))
			{
				target2 = 0;
				SetPositionX(perro, 2.881665f);
				if (inGame == 1)
				{
					skipped--;
					if (skipped == 0)
					{
						StartCoroutine(finishGame());
					}
					marcadorError.text = "Skips: " + skipped;
				}
			}
		}
	}

	/// <summary>
	/// Moves each hit twin whose kind is in either slot; when it passes -1.9 it clears the matching
	/// slot's target and flag and returns to its start x.
	/// </summary>
	public virtual void moveTargetsCagado()
	{
		if (targetCagado == 1 || targetCagado2 == 1)
		{
			SetPositionX(corredorCagado, corredorCagado.position.x - velocidadSuelo);
			if (!(corredorCagado.position.x > -1.9f))
			{
				// Both slots are checked because the twin may belong to either.
				if (targetCagado == 1)
				{
					target = 0;
					targetCagado = 0;
				}
				if (targetCagado2 == 1)
				{
					target2 = 0;
					targetCagado2 = 0;
				}
				SetPositionX(corredorCagado, 2.845237f);
			}
		}
		if (targetCagado == 2 || targetCagado2 == 2)
		{
			SetPositionX(ciclistaCagado, ciclistaCagado.position.x - velocidadSuelo * 1.3f);
			if (!(ciclistaCagado.position.x > -1.9f))
			{
				if (targetCagado == 2)
				{
					target = 0;
					targetCagado = 0;
				}
				if (targetCagado2 == 2)
				{
					target2 = 0;
					targetCagado2 = 0;
				}
				SetPositionX(ciclistaCagado, 3.223248f);
			}
		}
		if (targetCagado == 3 || targetCagado2 == 3)
		{
			SetPositionX(culturistaCagado, culturistaCagado.position.x - velocidadSuelo);
			if (!(culturistaCagado.position.x > -1.9f))
			{
				if (targetCagado == 3)
				{
					target = 0;
					targetCagado = 0;
				}
				if (targetCagado2 == 3)
				{
					target2 = 0;
					targetCagado2 = 0;
				}
				SetPositionX(culturistaCagado, 3.223248f);
			}
		}
		if (targetCagado == 4 || targetCagado2 == 4)
		{
			SetPositionX(patinadorCagado, patinadorCagado.position.x - velocidadSuelo * 1.2f);
			if (!(patinadorCagado.position.x > -1.9f))
			{
				if (targetCagado == 4)
				{
					target = 0;
					targetCagado = 0;
				}
				if (targetCagado2 == 4)
				{
					target2 = 0;
					targetCagado2 = 0;
				}
				SetPositionX(patinadorCagado, 3.223248f);
			}
		}
		if (targetCagado == 5 || targetCagado2 == 5)
		{
			SetPositionX(perroCagado, perroCagado.position.x - velocidadSuelo);
			if (!(perroCagado.position.x > -1.9f))
			{
				if (targetCagado == 5)
				{
					target = 0;
					targetCagado = 0;
				}
				if (targetCagado2 == 5)
				{
					target2 = 0;
					targetCagado2 = 0;
				}
				SetPositionX(perroCagado, 3.223248f);
			}
		}
	}

	/// <summary>
	/// Refreshes the drop count label and ends the round when no drops are left.
	/// </summary>
	public virtual void numbers()
	{
		if (vidas != 0)
		{
			marcador.text = "Left: " + vidas;
		}
		if (vidas != 10)
		{
			marcador.text = "Left: " + vidas;
		}
		// A count below 0 is clamped to 0 before finishGame starts.
		if (vidas <= 0)
		{
			vidas = 0;
			StartCoroutine(finishGame());
		}
	}

	/// <summary>
	/// Handles a hit on walker kind hitObject + 1: destroys the oldest falling drop, resets skips,
	/// flags the slot as hit, shows and scores the points, and swaps the walker for its hit twin.
	/// </summary>
	public virtual void hitted(int hitObject)
	{
		audio.PlayOneShot(splat);
		Destroy((UnityEngine.Object)cacaArray[0]);
		cacaArray.RemoveAt(0);
		// Any hit puts skips back to 3, so only three walkers in a row getting past ends the
		// round.
		skipped = 3;
		marcadorError.text = "Skips: " + skipped;
		TextMesh points = null;
		// Points per hit: corredor 50, ciclista 300, culturista 10, patinador 200, perro 600; each
		// "+N" label is destroyed after 1 second.
		if (hitObject == 0)
		{
			if (target == 1)
			{
				targetCagado = 1;
			}
			if (target2 == 1)
			{
				targetCagado2 = 1;
			}
			points = Instantiate(plusScore, new Vector3(corredor.position.x, corredor.position.y + 0.4f, -1), Quaternion.identity) as TextMesh;
			points.text = "+50";
			score += 50;
			Destroy(points.gameObject, 1);
			// The twin takes the walker's exact position, and the walker jumps right so
			// moveTargets stops moving it while its slot's flag is set.
			corredorCagado.position = corredor.position;
			SetPositionX(corredor, 2.845237f);
		}
		if (hitObject == 1)
		{
			if (target == 2)
			{
				targetCagado = 2;
			}
			if (target2 == 2)
			{
				targetCagado2 = 2;
			}
			points = Instantiate(plusScore, new Vector3(ciclista.position.x, ciclista.position.y + 0.4f, -1), Quaternion.identity) as TextMesh;
			points.text = "+300";
			score += 300;
			Destroy(points.gameObject, 1);
			ciclistaCagado.position = ciclista.position;
			SetPositionX(ciclista, 3.223248f);
		}
		if (hitObject == 2)
		{
			if (target == 3)
			{
				targetCagado = 3;
			}
			if (target2 == 3)
			{
				targetCagado2 = 3;
			}
			points = Instantiate(plusScore, new Vector3(culturista.position.x, culturista.position.y + 0.4f, -1), Quaternion.identity) as TextMesh;
			points.text = "+10";
			score += 10;
			Destroy(points.gameObject, 1);
			culturistaCagado.position = culturista.position;
			SetPositionX(culturista, 1.841713f);
		}
		if (hitObject == 3)
		{
			if (target == 4)
			{
				targetCagado = 4;
			}
			if (target2 == 4)
			{
				targetCagado2 = 4;
			}
			points = Instantiate(plusScore, new Vector3(patinador.position.x, patinador.position.y + 0.4f, -1), Quaternion.identity) as TextMesh;
			points.text = "+200";
			score += 200;
			Destroy(points.gameObject, 1);
			patinadorCagado.position = patinador.position;
			SetPositionX(patinador, 3.423115f);
		}
		if (hitObject == 4)
		{
			if (target == 5)
			{
				targetCagado = 5;
			}
			if (target2 == 5)
			{
				targetCagado2 = 5;
			}
			points = Instantiate(plusScore, new Vector3(perro.position.x, perro.position.y + 0.4f, -1), Quaternion.identity) as TextMesh;
			points.text = "+600";
			score += 600;
			Destroy(points.gameObject, 1);
			perroCagado.position = perro.position;
			SetPositionX(perro, 3.423115f);
		}
	}

	/// <summary>
	/// Starts a round: puts walkers at their twins' x, empties both slots, shows the HUD, resets
	/// score, drops and skips, and hides the menu buttons and banner.
	/// </summary>
	public virtual IEnumerator startGame()
	{
		// Taking x from each twin puts both copies of a walker in the same place before play.
		SetPositionX(corredor, corredorCagado.position.x);
		SetPositionX(ciclista, ciclistaCagado.position.x);
		SetPositionX(perro, perroCagado.position.x);
		SetPositionX(culturista, culturistaCagado.position.x);
		SetPositionX(patinador, patinadorCagado.position.x);
		target = 0;
		target2 = 0;
		SetPositionX(logo, -10);
		SetPositionX(marcador.transform, 1.419344f);
		SetPositionX(marcadorError.transform, 1.411135f);
		SetPositionX(scoreText.transform, -1.457997f);
		score = 0;
		vidas = 10;
		skipped = 3;
		marcador.text = "Poops: " + vidas;
		marcadorError.text = "Skips: " + skipped;
		SetPositionX(boton1, -10);
		SetPositionX(boton2, -10);
		banner.Hide();
		// inGame stays 0 for 0.2 seconds, so input in that window makes no drop.
		yield return new WaitForSeconds(0.2f);
		inGame = 1;
	}

	/// <summary>
	/// Ends a round: stops drops at once, shows the banner, saves the score if it beats the stored
	/// one, and shows it on the score panel.
	/// </summary>
	public virtual IEnumerator finishGame()
	{
		inGame = 2;
		banner.Show();
		// PlayerPrefs.GetInt returns 0 when the key is absent, so the first positive score is
		// always saved.
		if (score > PlayerPrefs.GetInt("Player Score"))
		{
			PlayerPrefs.SetInt("Player Score", score);
		}
		SetPositionX(scoreBackground, 0.0525288f);
		highScore.text = "Your score:\n" + score + "\npoints";
		// For one second inGame is 2, so a tap cannot leave the score screen at once.
		yield return new WaitForSeconds(1);
		inGame = 4;
	}

	/// <summary>
	/// Shows the saved high score instead of the menu; after one second inGame 3 lets a tap return
	/// to the menu.
	/// </summary>
	public virtual IEnumerator showScore()
	{
		SetPositionX(logo, -10);
		SetPositionX(boton1, -10);
		SetPositionX(boton2, -10);
		SetPositionX(scoreBackground, 0.0525288f);
		highScore.text = "High score:\n" + PlayerPrefs.GetInt("Player Score") + "\npoints";
		yield return new WaitForSeconds(1);
		inGame = 3;
	}

	/// <summary>
	/// Hides the HUD and score panel, shows the logo and both buttons, and sets inGame to 0, which
	/// stops drops and skip counting.
	/// </summary>
	public virtual void loadMainMenu()
	{
		SetPositionX(marcador.transform, -10);
		SetPositionX(marcadorError.transform, -10);
		SetPositionX(scoreText.transform, -10);
		SetPositionX(logo, 0.05f);
		SetPositionX(boton1, -0.4927234f);
		SetPositionX(boton2, 0.5757387f);
		SetPositionX(scoreBackground, -10);
		inGame = 0;
	}
}
