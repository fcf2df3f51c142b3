/*
 * Plays GameScene through typed commands and checks its rules by what they leave in the scene:
 * cannon drops, aiming, launches and wind, terrain dents, turns passing, the CPU's turn, wins,
 * pausing and the debug view. Most tests begin with Start, which lands both cannons at y -17 and x
 * ±46.6, and the aim points below are placed against that layout. Player 1 fires left to right
 * with a positive x launch, and player 2 fires the other way.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameSceneTests : Play
{
	static Rigidbody Ball => Get<Rigidbody>("CBall");
	static bool Shown(string name) => Get<Renderer>(name).enabled;

	static void Aim(float x, float y) => Run("click " + Screen(x, y), "wait 1.1");

	static void AssertVector(float x, float y, Vector3 actual)
	{
		Assert.Equal(x, actual.x, 2);
		Assert.Equal(y, actual.y, 2);
	}

	// The ball's launch impulse for the barrel's angle, as Disparo reads it.
	static void AssertLaunch(string barrel, float power, int direction)
	{
		// A barrel at z 315 gives 45 degrees, so power 15 launches at 22.5 × cos 45 ≈ 15.91 on
		// each axis; direction -1 negates x for the right cannon.
		float angle = (Get<Transform>(barrel).rotation.eulerAngles.z - 270) * Mathf.Deg2Rad;
		AssertVector(direction * power * 1.5f * Mathf.Cos(angle), power * 1.5f * Mathf.Sin(angle), Ball.velocity);
	}

	[Fact]
	public void SetUpShowsTheSceneryTheScoresTheFirstTurnAndWind()
	{
		Click("PlaneNight");
		Estado.scoreP1 = 2;
		Estado.scoreP2 = 5;
		Start("BotonJugar");
		Assert.Equal("NIGHT", Get<Renderer>("Plane").material.name);
		Assert.Equal("grass5b3", Scenes.GrassColor.GetTexture("_MainTex").name);
		Assert.Equal(new[] { "2", "2", "5", "5" }, new[] { "ScoreP1", "ScoreP1 Shadow", "ScoreP2", "ScoreP2 Shadow" }.Select(Text));
		Assert.True(Turno.TurnoJugador1 && !Turno.TurnoJugador2);
		Assert.NotNull(GameObject.Find("UIGreenTurn"));
		Assert.Null(GameObject.Find("UIRedTurn"));
		Assert.Equal("30", Text("Contador"));
		// The readout is the wind's x over 4, truncated: -523 gives 130 km/h.
		Assert.Equal("wind speed is " + (int)Math.Abs(Turno.nuevoViento.x / 4) + " km/h", Text("MarcadorViento"));
		Assert.Null(GameObject.Find("BloqueoCPU"));
	}

	[Fact]
	public void DropBodiesLandAndTheCannonsMoveToWhereTheyLanded()
	{
		Click("BotonPlay1v2");
		// Each hit makes the first object strike the second at the given point.
		Run("hit LCannonDrop Terrain -40 -19", "hit RCannonDrop Terrain 41 -18");
		Assert.Equal(new Vector3(-40, -19, 0), Pos("LeftCannon"));
		Assert.Equal(new Vector3(41, -18, 0), Pos("RightCannon"));
		Assert.False(Get<BoxCollider>("LCannonDrop").enabled);
		Assert.Equal(Vector3.zero, Get<Rigidbody>("RCannonDrop").velocity);
		Assert.Equal((Quaternion.identity, Quaternion.identity), (Get<Transform>("LCannonDrop").rotation, Get<Transform>("RCannonDrop").rotation));
	}

	[Fact]
	public void ClickOnTheCrosshairTurnsTheActiveCannonTowardThePoint()
	{
		Start();
		// This aim and the next both sit 10 to the right of one reference point, first 10 above it
		// and then level with it: √(10² + 10²) = 14.142 at 45 degrees, then 10.
		Aim(-36.6f, -5);
		Apuntar apuntar = Get<Apuntar>("MiraCompleta");
		Assert.Equal(45, apuntar.alfa, 2);
		Assert.Equal(14.142f, apuntar.c, 2);
		// The start rotation's quaternion z is added to alfa, as the code does.
		Assert.Equal(315 + Mathf.Sin(135 * Mathf.Deg2Rad), Get<Transform>("LCannon").rotation.eulerAngles.z, 2);
		Aim(-36.6f, -15);
		Assert.Equal(10, apuntar.c, 2);
	}

	[Fact]
	public void DragFromTheCrosshairMovesItAndTheAim()
	{
		Start("BotonPlay1vCPU");
		// The drag ends 20 right of and 20 above that same reference point, so c = 20√2 = 28.284.
		Run("drag " + Screen(-40, -10) + " " + Screen(-26.6f, 5));
		AssertVector(-26.6f, 5, Pos("indicadorpotencia"));
		Assert.Equal(28.284f, Get<Apuntar>("MiraCompleta").c, 2);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void DragOnPlayerTwosTurnAimsOnlyInTwoPlayerMode(int gametype)
	{
		Start(gametype == 0 ? "BotonPlay1v2" : "BotonPlay1vCPU");
		Click("botondisparo");
		Land();
		Vector3 aim = Pos("indicadorpotencia");
		Run("drag " + Screen(40, -10) + " " + Screen(30, 0));
		// Against the CPU, the drag leaves the indicator where it was.
		AssertVector(gametype == 0 ? 30 : aim.x, gametype == 0 ? 0 : aim.y, Pos("indicadorpotencia"));
	}

	[Fact]
	public void FireLaunchesTheBallFromTheActiveCannonWithTheAimsImpulseThenWind()
	{
		Start();
		Aim(-36.6f, -5);
		Click("botondisparo");
		AssertVector(Pos("LCannon").x, Pos("LCannon").y, Pos("CBall"));
		AssertLaunch("LCannon", 15, 1);
		Assert.False(Shown("botondisparo") || Get<BoxCollider>("botondisparo").enabled || Shown("Mira") || Shown("indicadorpotencia"));
		// After the wait, the x velocity has grown by exactly one step of wind × 0.02.
		float speed = Ball.velocity.x, wind = Turno.nuevoViento.x;
		Run("wait 1.1");
		Assert.Equal(speed + wind * 0.02f, Ball.velocity.x, 2);
		Assert.Equal(2, Turno.TurnoActual);

		Land();
		Aim(36.6f, -5);
		Click("botondisparo");
		AssertVector(Pos("RCannon").x, Pos("RCannon").y, Pos("CBall"));
		AssertLaunch("RCannon", 15, -1);
	}

	[Fact]
	public void AimOfFifteenOrMoreKeepsItsPower()
	{
		Start();
		// Here c = 28.284 is at least 15, so c itself is the power; the 14.142 aim in the fire
		// test launches with 15 instead.
		Aim(-26.6f, 5);
		Click("botondisparo");
		AssertLaunch("LCannon", Get<Apuntar>("MiraCompleta").c, 1);
	}

	[Fact]
	public void EachWindShowsOnTheReadoutTheFlagsAndTheSound()
	{
		Start();
		UnityEngine.Random.InitState(7);
		Viento viento = Get<Viento>("CBall");
		string[] tiers = { "None", "Low", "Mid", "High" };
		for (int i = 0; i < 300; i++)
		{
			float wind = viento.cambiodireccion().x, speed = Math.Abs(wind);
			Assert.InRange(wind, -700, 699.999f);
			Assert.Equal("wind speed is " + (int)(speed / 4) + " km/h", Text("MarcadorViento"));
			Assert.Equal(Text("MarcadorViento"), Text("MarcadorViento Shadow"));
			// Speed above 600 is High, above 300 Mid, above 50 Low, and anything else None: wind
			// -320 shows only the Mid flags and sets the volume to 0.66.
			int tier = speed > 600 ? 3 : speed > 300 ? 2 : speed > 50 ? 1 : 0;
			for (int t = 0; t < 4; t++)
				Assert.Equal((t == tier, t == tier), (Shown("RFlag" + tiers[t]), Shown("GFlag" + tiers[t])));
			Assert.Equal(new[] { 0, 0.33f, 0.66f, 1 }[tier], Get<AudioSource>("RFlagHigh").volume);
			Assert.Equal(wind > 0 ? 180 : 0, Get<Transform>("RedFlag").rotation.eulerAngles.y, 2);
			Assert.Equal(wind > 0 ? 0 : 180, Get<Transform>("GreenFlag").rotation.eulerAngles.y, 2);
		}
	}

	[Fact]
	public void BallLandingDentsTheTerrainPlaysTheExplosionThenPassesTheTurn()
	{
		Start();
		Click("botondisparo");
		Vector3 wind = Turno.nuevoViento;
		Run("wait 1", "hit CBall Terrain -9 -20.5");
		Vector3[] vertices = Get<MeshFilter>("Terrain").mesh.vertices;
		Assert.Equal(vertices, Get<MeshCollider>("Terrain").sharedMesh.vertices);
		for (int i = 0; i < vertices.Length; i++)
		{
			// The undented strip has vertex pairs every 2 units from x -70, with tops at y 0 and
			// bottoms at -20, and each vertex is measured from the hit after a (0, -20) shift. A
			// vertex within 6 units sinks by 8/distance: vertex 60 at (-10, -20) is 1.118 away, so
			// it drops to y -7.155.
			Vector3 flat = new Vector3(-70 + 2 * (i / 2), i % 2 == 0 ? 0 : -20, 0);
			float distance = Vector3.Distance(new Vector3(-9, -20.5f, 0), flat + new Vector3(0, -20, 0));
			Assert.Equal(flat.y - (distance <= 6 ? 8 / distance : 0), vertices[i].y, 4);
		}
		Assert.True(Shown("ExpGroundanim"));
		AssertVector(-9, -20.5f, Pos("ExpGroundanim"));
		// About 1.1 s later the explosion is gone, player 2 may aim and fire, and the wind has
		// been redrawn.
		Run("wait 1.1");
		Assert.False(Shown("ExpGroundanim"));
		Assert.True(Turno.TurnoJugador2);
		Assert.True(Get<BoxCollider>("MiraCompleta").enabled && Shown("botondisparo"));
		Assert.NotEqual(wind, Turno.nuevoViento);
	}

	[Fact]
	public void CounterRunningOutPassesTheTurnWithoutAShot()
	{
		Start("BotonJugar");
		// Player 1 still holds the turn at 29.5 s of 30; one second later the turn has passed
		// without a shot and the counter has restarted.
		Run("wait 29.5");
		Assert.True(Turno.TurnoJugador1);
		Run("wait 1");
		Assert.True(Turno.TurnoJugador2);
		Assert.InRange(Turno.contador30, 29, 30);
		Assert.False(Shown("CBall"));
	}

	[Fact]
	public void CpuAimsNearTheCrosshairAndFiresFromTheRightTwoSecondsLater()
	{
		Start("BotonPlay1vCPU");
		Assert.NotNull(GameObject.Find("BloqueoCPU"));
		Click("botondisparo");
		Land();
		Assert.True(Turno.TurnoJugador2);
		// Once player 1's shot lands, the CPU has put the indicator 14 to 28 units left of the
		// crosshair and 14 to 28 units above it.
		Vector3 aim = Pos("indicadorpotencia") - Pos("MiraCompleta");
		Assert.InRange(aim.x, -28, -14);
		Assert.InRange(aim.y, 14, 28);
		Click("botondisparo");
		Run("wait 0.8");
		Assert.False(Shown("CBall"));
		Run("wait 2");
		Apuntar apuntar = Get<Apuntar>("MiraCompleta");
		// The CPU's launch uses alfa directly, a power of at least 15, x negated for the right
		// side, and one wind step already added.
		float power = 1.5f * Math.Max(apuntar.c, 15), angle = apuntar.alfa * Mathf.Deg2Rad;
		AssertVector(-power * Mathf.Cos(angle) + Turno.nuevoViento.x * 0.02f, power * Mathf.Sin(angle), Ball.velocity);
		Assert.True(Shown("CBall"));
	}

	[Theory]
	[InlineData("RightCannon", "green", 1, 0)]
	[InlineData("LeftCannon", "red", 0, 1)]
	public void HittingACannonDestroysItAndShowsTheWinnerAndScore(string cannon, string team, int p1, int p2)
	{
		Start();
		Click("botondisparo");
		// The cannon's first letter, R or L, prefixes the names of its explosion and
		// destroyed-base objects.
		string side = cannon.Substring(0, 1);
		Run(FormattableString.Invariant($"hit CBall {cannon} {Pos(cannon).x} -17"), "wait 0.5");
		Assert.True(Shown(side + "Kaboomanim") && Get<AnimatedSprite>(side + "Kaboomanim").enabled);
		Run("wait 2.5");
		Assert.True(Shown(side + "DestroyedBase") && !Shown(side + "Cannon"));
		Assert.Contains("The " + team + " team is victorious!", Text("AnuncioGanador"));
		Assert.Equal(p1 == 1 ? Color.green : Color.red, Get<TextMesh>("AnuncioGanador").color);
		Assert.Equal($"Current score is: {p1} - {p2}", Text("Scores"));
		Assert.Equal((p1, p2, p1 == 1 ? "P1" : "P2"), (Estado.scoreP1, Estado.scoreP2, Estado.ultimoganador));
	}

	[Fact]
	public void PlayAgainKeepsTheScoresLetsPlayerTwoStartAndCountsEachWinOnce()
	{
		Start();
		Click("botondisparo");
		Run("hit CBall RightCannon 46.6 -17", "wait 3");
		Click("BotonJugar");
		// Play again keeps the 1 - 0 score and gives player 2 the first turn.
		Assert.Equal(new[] { "1", "0" }, new[] { "ScoreP1", "ScoreP2" }.Select(Text));
		Assert.True(Turno.TurnoJugador2);
		Click("botondisparo");
		Run("hit CBall LeftCannon -46.6 -17", "wait 3");
		// The second win adds a point to player 2 only.
		Assert.Equal((1, 1, "P2"), (Estado.scoreP1, Estado.scoreP2, Estado.ultimoganador));
		Assert.Equal("Current score is: 1 - 1", Text("Scores"));
	}

	[Fact]
	public void EscapePausesCancelResumesAndExitGoesBackToTheMenu()
	{
		Start();
		Run("key Escape");
		float left = Turno.contador30;
		Run("wait 2");
		// While paused, the time scale is 0 and the turn counter stays frozen.
		Assert.Equal((0f, left), (Time.timeScale, Turno.contador30));
		Assert.NotNull(GameObject.Find("CameraPause"));
		Click("BotonCancelar");
		Assert.Null(GameObject.Find("CameraPause"));
		Assert.Equal(3f, Time.timeScale);
		Run("key Escape");
		Click("BotonSalir");
		Run("wait 0.1");
		Assert.NotNull(GameObject.Find("BotonPlay1v2"));
		Assert.Equal(3f, Time.timeScale);
		// Returning to the menu leaves exactly one EstadoJuego object.
		Assert.Single(Host.Objects, o => o.name == "EstadoJuego");
	}

	[Fact]
	public void ShowListsTheCyanBoxOfTheMainCamerasView()
	{
		Start();
		// The box is 2 × orthographicSize high and that times the aspect wide: size 40 at 16:9
		// gives 80 by 142.22, centred on the camera at z -10.
		Assert.Contains("wire box RGBA(0.000, 1.000, 1.000, 1.000) at (0.00, 0.00, -10.00) size (142.22, 80.00, 0.00)", Game.Show());
	}
}
