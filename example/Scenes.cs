using Lean;
using UnityEngine;

/// <summary>
/// Builds MainMenu and GameScene in code, as the engine would load them; the art is blank
/// placeholders (named materials, textures and a flat strip mesh).
/// </summary>
public static class Scenes
{
	static Material Mat(string name) => new Material { name = name };
	static Texture Tex(string name) => new Texture { name = name };

	public static readonly Material DAY = Mat("DAY"), AFTERNOON = Mat("AFTERNOON"), NIGHT = Mat("NIGHT"),
		GrassColor = Mat("GrassColor"), GrassColor2 = Mat("GrassColor2"), GrassColor3 = Mat("GrassColor3");
	public static readonly Texture grass5b = Tex("grass5b"), grass5b2 = Tex("grass5b2"), grass5b3 = Tex("grass5b3");

	public static void Register()
	{
		Host.Scenes["MainMenu"] = MainMenu;
		Host.Scenes["GameScene"] = GameScene;
	}

	static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		GameObject o = new GameObject(name, parent?.transform);
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	static GameObject Sprite(string name, float x, float y, float z = 0, GameObject parent = null, bool shown = true)
	{
		GameObject o = Obj(name, x, y, z, parent);
		o.AddComponent<SpriteRenderer>().enabled = shown;
		return o;
	}

	static T Button<T>(string name, float x, float y, float z = 0, GameObject parent = null, float width = 8, float height = 4) where T : Component, new()
	{
		GameObject o = Sprite(name, x, y, z, parent);
		o.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		o.AddComponent<AudioSource>();
		return o.AddComponent<T>();
	}

	static GameObject Text(string name, float x, float y, string text, float z = 0, GameObject parent = null)
	{
		GameObject o = Obj(name, x, y, z, parent);
		o.AddComponent<TextMesh>().text = text;
		return o;
	}

	static void MainCamera(float size, bool borders)
	{
		GameObject o = Obj("Main Camera", 0, 0, -10);
		o.AddComponent<Camera>().orthographicSize = size;
		if (borders) o.AddComponent<CameraBorders>();
	}

	static void MainMenu()
	{
		MainCamera(10, false);
		Obj("EstadoJuego", 0, 0).AddComponent<EstadoJuego>();
		Button<BotonPlay1v2>("BotonPlay1v2", -10, 5);
		Button<BotonPlay1vCPU>("BotonPlay1vCPU", 0, 5);
		Button<BotonJugar>("BotonJugar", 10, 5);
		Button<BotonExit>("BotonExit", 14, -7, width: 4);
		BotonMute mute = Button<BotonMute>("BotonMute", -14, -7, width: 4);
		mute.soundon = Sprite("soundon", -14, -7, -0.1f, mute.gameObject);
		mute.soundoff = Sprite("soundoff", -14, -7, -0.1f, mute.gameObject);

		GameObject plane = Obj("Plane", 0, 0, 10);
		plane.AddComponent<MeshRenderer>().material = DAY;
		GameObject selected = Sprite("Selected", -10, -2, 0.1f);
		TouchEscenario1 dia = Button<TouchEscenario1>("PlaneDay", -10, -2);
		TouchEscenario2 tarde = Button<TouchEscenario2>("PlaneAfternoon", 0, -2);
		TouchEscenario3 noche = Button<TouchEscenario3>("PlaneNight", 10, -2);
		AnimacionFondo fondo = plane.AddComponent<AnimacionFondo>();
		dia.Selected = tarde.Selected = noche.Selected = fondo.Selected = selected;
		dia.Plane = tarde.Plane = noche.Plane = plane;
		dia.PlaneDay = fondo.PlaneDay = dia.gameObject;
		tarde.PlaneAfternoon = fondo.PlaneAfternoon = tarde.gameObject;
		noche.PlaneNight = fondo.PlaneNight = noche.gameObject;
		dia.DAY = tarde.DAY = noche.DAY = fondo.DAY = DAY;
		dia.AFTERNOON = tarde.AFTERNOON = noche.AFTERNOON = fondo.AFTERNOON = AFTERNOON;
		dia.NIGHT = tarde.NIGHT = noche.NIGHT = fondo.NIGHT = NIGHT;
		dia.GrassColor = tarde.GrassColor = noche.GrassColor = fondo.GrassColor = GrassColor;
		dia.grass5b = tarde.grass5b = noche.grass5b = fondo.grass5b = grass5b;
		dia.grass5b2 = tarde.grass5b2 = noche.grass5b2 = fondo.grass5b2 = grass5b2;
		dia.grass5b3 = tarde.grass5b3 = noche.grass5b3 = fondo.grass5b3 = grass5b3;

		GameObject terrain = Obj("Terrain", 0, -8);
		terrain.AddComponent<MeshRenderer>().material = GrassColor;
		terrain.AddComponent<AnimacionTerrain>();
	}

	static Mesh Strip()
	{
		Vector3[] vertices = new Vector3[142];
		for (int i = 0; i < 71; i++)
		{
			vertices[2 * i] = new Vector3(-70 + 2 * i, 0, 0);
			vertices[2 * i + 1] = new Vector3(-70 + 2 * i, -20, 0);
		}
		return new Mesh { name = "Strip", vertices = vertices };
	}

	static GameObject Explosion(string name, float x, float y, GameObject parent = null)
	{
		GameObject o = Obj(name, x, y, -1, parent);
		MeshRenderer renderer = o.AddComponent<MeshRenderer>();
		renderer.material = Mat(name);
		renderer.enabled = false;
		o.AddComponent<AnimatedSprite>().enabled = false;
		return o;
	}

	// One side's cannon, its flag and its drop body; side is -1 for the left, 1 for the right.
	static GameObject Cannon(string name, string p, int side)
	{
		float x = 46.6f * side;
		GameObject cannon = Obj(name, x, -17);
		cannon.AddComponent<AudioSource>();
		cannon.AddComponent<Rigidbody>().isKinematic = true;
		Sprite(p + "Cannon", x, -15, 0, cannon).AddComponent<AudioSource>();
		Sprite(p + "Mount", x, -17, 0, cannon);
		Sprite(p + "Pole", x + 3 * side, -12, 0, cannon);
		Sprite(p + "DestroyedBase", x, -17, 0, cannon, false);
		Sprite(p + "Bang", x - 3 * side, -13, -0.5f, cannon, false);
		Explosion(p + "Kaboomanim", x, -15, cannon);
		GameObject flag = Obj(side < 0 ? "GreenFlag" : "RedFlag", x + 3 * side, -8, 0, cannon);
		string f = side < 0 ? "GFlag" : "RFlag";
		Sprite(f + "High", x + 3 * side, -8, 0, flag).AddComponent<AudioSource>();
		Sprite(f + "Mid", x + 3 * side, -8, 0, flag);
		Sprite(f + "Low", x + 3 * side, -8, 0, flag);
		Sprite(f + "None", x + 3 * side, -8, 0, flag);

		GameObject drop = Obj(p + "CannonDrop", x, 35);
		Rigidbody rb = drop.AddComponent<Rigidbody>();
		drop.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		if (side < 0)
		{
			InicializarCannonL init = drop.AddComponent<InicializarCannonL>();
			init.rb = rb;
			init.tf = drop.transform;
		}
		else
		{
			InicializarCannonR init = drop.AddComponent<InicializarCannonR>();
			init.rb = rb;
			init.tf = drop.transform;
		}
		return cannon;
	}

	static void GameScene()
	{
		MainCamera(40, true);
		Obj("LeanTouch", 0, 0).AddComponent<LeanTouch>();

		GameObject endless = Obj("Endless 2D Terrain", 0, 0);
		endless.AddComponent<TerrainDisplayer>();
		GameObject plane = Obj("Plane", 0, 0, 20);
		plane.AddComponent<MeshRenderer>().material = DAY;
		CargarFondo fondo = plane.AddComponent<CargarFondo>();
		fondo.Plane = plane;
		fondo.Endless2Terrain = endless;
		fondo.DAY = DAY;
		fondo.AFTERNOON = AFTERNOON;
		fondo.NIGHT = NIGHT;
		fondo.GrassColor = GrassColor;
		fondo.GrassColor2 = GrassColor2;
		fondo.GrassColor3 = GrassColor3;
		fondo.grass5b = grass5b;
		fondo.grass5b2 = grass5b2;
		fondo.grass5b3 = grass5b3;

		GameObject terrain = Obj("Terrain", 0, -20);
		Mesh strip = Strip();
		terrain.AddComponent<MeshFilter>().sharedMesh = strip;
		terrain.AddComponent<MeshCollider>().sharedMesh = strip;
		terrain.AddComponent<MeshRenderer>().material = GrassColor;
		terrain.AddComponent<Deformable>();

		Cannon("LeftCannon", "L", -1);
		Cannon("RightCannon", "R", 1);

		GameObject mira = Obj("MiraCompleta", -46.6f, -15);
		mira.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		mira.AddComponent<AudioSource>();
		mira.AddComponent<Apuntar>();
		Sprite("Mira", -46.6f, -15, -0.5f, mira);
		Sprite("indicadorpotencia", -46.6f, -15, -1);
		Button<Disparo>("botondisparo", -20, -32, -1);
		Obj("botondisparo 1", 20, -32, -1);

		GameObject contador = Text("Contador", 0, 34, "", -1), sombra = Text("Contador Shadow", 0.3f, 33.7f, "", -0.9f);
		contador.AddComponent<MeshRenderer>();
		sombra.AddComponent<MeshRenderer>();
		Text("MarcadorViento", 0, 28, "", -1);
		Text("MarcadorViento Shadow", 0.3f, 27.7f, "", -0.9f);
		Obj("Marcador", 0, 34).AddComponent<CargarMarcador>();
		Text("ScoreP1", -60, 34, "", -1);
		Text("ScoreP1 Shadow", -59.7f, 33.7f, "", -0.9f);
		Text("ScoreP2", 60, 34, "", -1);
		Text("ScoreP2 Shadow", 60.3f, 33.7f, "", -0.9f);
		Explosion("ExpGroundanim", 0, 0);

		GameObject pause = Obj("CameraPause", 0, 0, -5);
		Text("Pausa", 0, 10, "Pause", -5, pause);
		GameObject over = Obj("CameraGameOver", 0, 0, -5);
		Text("AnuncioGanador", 0, 15, "", -5, over);
		Text("Scores", 0, 5, "", -5, over);
		Button<BotonJugar>("BotonJugar", -10, -10, -5, over);
		Button<BotonSalir>("BotonSalir", 10, -10, -5, over);
		Button<BotonSalir>("BotonSalir", 10, -5, -5, pause);

		GameObject ball = Obj("CBall", 0, 60);
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "Ball" };
		ball.AddComponent<MeshRenderer>().enabled = false;
		ball.AddComponent<AudioSource>();
		Turno turno = ball.AddComponent<Turno>();
		ball.AddComponent<Viento>();
		ball.AddComponent<Deformer>().maxDistance = 6;
		turno.CameraPause = pause;
		turno.UIGreenTurn = Text("UIGreenTurn", -30, 34, "Green's turn", -1);
		turno.UIGreenTurnShadow = Text("UIGreenTurnShadow", -29.7f, 33.7f, "Green's turn", -0.9f);
		turno.UIRedTurn = Text("UIRedTurn", 30, 34, "Red's turn", -1);
		turno.UIRedTurnShadow = Text("UIRedTurnShadow", 30.3f, 33.7f, "Red's turn", -0.9f);
		turno.BloqueoCPU = Sprite("BloqueoCPU", 20, -32, -2);

		BotonCancelar cancelar = Button<BotonCancelar>("BotonCancelar", -10, -5, -5, pause);
		cancelar.CameraPause = pause;
		cancelar.CBall = ball;
		cancelar.Contador = contador;
		cancelar.ContadorShadow = sombra;

		ActivarGameOver gameOver = Obj("ActivarGameOver", 0, 0).AddComponent<ActivarGameOver>();
		gameOver.CameraGameOver = over;
		gameOver.CameraPause = pause;
		pause.SetActive(false);
		over.SetActive(false);
	}
}
