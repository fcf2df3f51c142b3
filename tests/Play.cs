/*
 * Base of every test class: its constructor restarts the game, and its helpers send commands to
 * the game and read objects by name. Tests run one at a time because they share the game's static
 * state.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh at MainMenu and plays it through typed commands.</summary>
public abstract class Play
{
	protected Play() { Game.Begin(); }

	protected static void Run(params string[] lines)
	{
		// Each command must print nothing; any output fails the test.
		foreach (string line in lines) Assert.Equal("", Game.Run(line));
	}

	protected static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();
	protected static Vector3 Pos(string name) => GameObject.Find(name).transform.position;
	protected static string Text(string name) => Get<TextMesh>(name).text;
	protected static Turno Turno => Get<Turno>("CBall");
	protected static EstadoJuego Estado => EstadoJuego.estadoJuego;

	protected static string Screen(float x, float y)
	{
		Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
		// Invariant culture keeps a dot as the decimal point whatever the locale.
		return FormattableString.Invariant($"{p.x} {p.y}");
	}

	protected static void Click(string name) => Run("click " + Screen(Pos(name).x, Pos(name).y));
	protected static void ClickAt(float x, float y) => Run("click " + Screen(x, y));

	// From the menu into GameScene, with both cannons dropped into place.
	protected static void Start(string mode = "BotonPlay1v2")
	{
		Click(mode);
		Run("hit LCannonDrop Terrain -46.6 -17", "hit RCannonDrop Terrain 46.6 -17");
	}

	/// <summary>
	/// Lands the ball at (x, -20) and waits 1.1 s for the turn to pass.
	/// </summary>
	protected static void Land(float x = -9) => Run(FormattableString.Invariant($"hit CBall Terrain {x} -20"), "wait 1.1");
}
