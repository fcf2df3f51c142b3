// Stand-in of the engine (UnityEngine): the player loop, scene loading, input, time and the
// host-side calls that the example and the tests use to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool Quitted;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float until)> coroutines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static string nextScene;
		public const float FixedStep = 0.02f;

		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeInHierarchy);

		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) Destroy(o);
			destroyQueue.Clear();
			coroutines.Clear();
			nextScene = null;
			Quitted = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			Input.held = false;
			AudioListener.pause = false;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject o in objects.Where(o => !o.kept).ToList()) Destroy(o);
			Scenes[name]();
			foreach (GameObject o in objects.ToList()) Wake(o);
			FlushDestroyed();
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject o) => o.components.OfType<MonoBehaviour>();

		// Awake (once) and OnEnable for the behaviours of an object that has become active.
		internal static void Wake(GameObject o)
		{
			if (!o.activeInHierarchy) return;
			foreach (MonoBehaviour b in Behaviours(o).ToList())
			{
				if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
				if (b.enabled) b.Call("OnEnable");
			}
			foreach (Transform child in o.transform.children.ToList()) Wake(child.gameObject);
		}

		// OnDisable for the behaviours of an object that is leaving the hierarchy.
		internal static void Disable(GameObject o)
		{
			if (!o.activeInHierarchy) return;
			foreach (MonoBehaviour b in Behaviours(o).Where(b => b.enabled && b.awoken).ToList()) b.Call("OnDisable");
			foreach (Transform child in o.transform.children.ToList()) Disable(child.gameObject);
		}

		static void Destroy(GameObject o)
		{
			Disable(o);
			o.transform.parent?.children.Remove(o.transform);
			Remove(o);
		}

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			foreach (Transform child in o.transform.children) Remove(child.gameObject);
		}

		static void FlushDestroyed()
		{
			foreach (Object obj in destroyQueue.ToList())
			{
				if (obj is GameObject o) Destroy(o);
				else obj.destroyed = true;
			}
			destroyQueue.Clear();
		}

		static void Send(string message, Func<MonoBehaviour, bool> filter = null)
		{
			foreach (MonoBehaviour b in objects.Where(o => o.activeInHierarchy).SelectMany(Behaviours).Where(b => b.enabled && !b.destroyed).ToList())
				if (filter == null || filter(b)) b.Call(message);
		}

		// Runs a coroutine up to its next wait.
		internal static void RunCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			bool more;
			try { more = routine.MoveNext(); }
			catch (Exception e) { Debug.Log(e); return; }
			if (more) coroutines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
		}

		// One frame of dt real seconds.
		public static void Frame(float dt)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Send("Start", b => !b.started && (b.started = true));
			Send("FixedUpdate");
			if (Input.GetMouseButtonDown(0) && Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
				hit.collider.SendMessage("OnMouseDown");
			Send("Update");
			Send("LateUpdate");
			var due = coroutines.Where(c => c.until <= Time.time).ToList();
			foreach (var c in due)
			{
				coroutines.Remove(c);
				if (c.owner != null && c.owner.gameObject.activeInHierarchy) RunCoroutine(c.owner, c.routine);
			}
			Input.Clear();
			FlushDestroyed();
			if (nextScene != null)
			{
				string scene = nextScene;
				nextScene = null;
				LoadScene(scene);
			}
		}

		public static void MouseDown(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = Input.held = true;
		}

		public static void MouseMove(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

		public static void MouseUp()
		{
			Input.held = false;
			Input.up = true;
		}

		public static void Key(KeyCode key) { Input.key = key; }

		// The physics reports that the moving object hit the other at a point.
		public static void Hit(GameObject moving, GameObject other, Vector3 point)
		{
			moving.transform.position = point;
			ContactPoint[] contacts = { new ContactPoint { point = point } };
			foreach (MonoBehaviour b in Behaviours(moving).ToList()) b.Call("OnCollisionEnter", new Collision { gameObject = other, contacts = contacts });
			foreach (MonoBehaviour b in Behaviours(other).ToList()) b.Call("OnCollisionEnter", new Collision { gameObject = moving, contacts = contacts });
		}

		public static List<(Color color, Vector3 center, Vector3 size)> DrawGizmos()
		{
			Gizmos.boxes.Clear();
			Send("OnDrawGizmos");
			return Gizmos.boxes;
		}

		internal static void Quit()
		{
			Send("OnApplicationQuit");
			Quitted = true;
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down, held, up;
		internal static KeyCode key;
		internal static void Clear() { down = up = false; key = KeyCode.None; }
		public static bool GetMouseButtonDown(int button) => button == 0 && down;
		public static bool GetMouseButton(int button) => button == 0 && held;
		public static bool GetMouseButtonUp(int button) => button == 0 && up;
		public static bool GetKeyDown(KeyCode key) => Input.key == key;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Host.nextScene = name; }
		public static void Quit() { Host.Quit(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Gizmos
	{
		public static Color color;
		internal static readonly List<(Color, Vector3, Vector3)> boxes = new List<(Color, Vector3, Vector3)>();
		public static void DrawWireCube(Vector3 center, Vector3 size) { boxes.Add((color, center, size)); }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void Play() { }
	}
}
