// Stand-in of the engine (UnityEngine): camera, ray casts, colliders, rigid bodies, meshes and
// renderers. Nothing is drawn and no physics is simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, aspect = 16f / 9f, pixelHeight = 720;
		public float pixelWidth => pixelHeight * aspect;

		/// <summary>
		/// Any enabled camera counts here, while Unity's Camera.main also requires the MainCamera
		/// tag.
		/// </summary>
		public static Camera main => Host.Objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

		/// <summary>
		/// The projection here is always orthographic and unrotated, with the ray pointing along
		/// +z; Unity follows the camera's projection mode and rotation.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x / pixelWidth - 0.5f) * 2 * orthographicSize * aspect,
				p.y + (position.y / pixelHeight - 0.5f) * 2 * orthographicSize, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = position - transform.position;
			return new Vector3((p.x / (2 * orthographicSize * aspect) + 0.5f) * pixelWidth, (p.y / (2 * orthographicSize) + 0.5f) * pixelHeight, p.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

		// Tests the ray against the enabled box colliders of active objects; the nearest is hit.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			float nearest = maxDistance;
			// Mesh colliders are never hit here, and boxes ignore rotation and scale, while Unity
			// tests every collider type; a ray that starts inside a box also hits it here at
			// distance 0, which Unity does not report.
			foreach (BoxCollider box in Host.Objects.SelectMany(o => o.GetComponents<BoxCollider>()).Where(b => b.enabled))
			{
				float t = Entry(ray, box.transform.position - box.size * 0.5f, box.transform.position + box.size * 0.5f);
				if (t >= nearest) continue;
				nearest = t;
				hitInfo = new RaycastHit { collider = box, point = ray.origin + ray.direction * t };
			}
			return hitInfo.collider != null;
		}

		static float Entry(Ray ray, Vector3 min, Vector3 max)
		{
			float enter = 0, exit = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				enter = Math.Max(enter, Math.Min(t1, t2));
				exit = Math.Min(exit, Math.Max(t1, t2));
			}
			return enter <= exit ? enter : float.PositiveInfinity;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public enum ForceMode { Acceleration, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public float mass = 1, drag, angularDrag;
		public bool isKinematic;

		public Vector3 position { get => transform.position; set => transform.position = value; }

		public void Sleep() { velocity = angularVelocity = Vector3.zero; }
		/// <summary>
		/// Does nothing here, as there is no sleep state to leave.
		/// </summary>
		public void WakeUp() { }

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			if (isKinematic) return;
			Vector3 force = new Vector3(x, y, z);
			velocity += mode == ForceMode.Impulse ? force * (1 / mass) : force * Host.FixedStep;
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> texturas = new Dictionary<string, Texture>();
		public Vector2 mainTextureOffset;
		public void SetTexture(string name, Texture value) { texturas[name] = value; }
		public Texture GetTexture(string name) => texturas.TryGetValue(name, out Texture t) ? t : null;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class Mesh : Object
	{
		Vector3[] vertices_ = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])vertices_.Clone(); set => vertices_ = (Vector3[])value.Clone(); }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		bool propia;

		// Reading mesh the first time gives this filter its own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (!propia && sharedMesh != null) sharedMesh = new Mesh { name = sharedMesh.name + " Instance", vertices = sharedMesh.vertices };
				propia = true;
				return sharedMesh;
			}
			set { sharedMesh = value; propia = true; }
		}
	}
}
