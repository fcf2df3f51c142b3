// Stand-in of the Lean Touch input asset: a LeanTouch component reads the mouse each frame as one
// finger and raises its press and release events; MoveObject drags a transform by a screen delta.
using System;
using UnityEngine;

namespace Lean
{
	public class LeanFinger
	{
		public Vector3 ScreenPosition, LastScreenPosition;
		public Vector2 DeltaScreenPosition => new Vector2(ScreenPosition.x - LastScreenPosition.x, ScreenPosition.y - LastScreenPosition.y);
		public Ray GetRay() => Camera.main.ScreenPointToRay(ScreenPosition);
	}

	public class LeanTouch : MonoBehaviour
	{
		public static event Action<LeanFinger> OnFingerDown, OnFingerUp;
		LeanFinger dedo;

		void Update()
		{
			if (Input.GetMouseButtonDown(0))
			{
				dedo = new LeanFinger { ScreenPosition = Input.mousePosition, LastScreenPosition = Input.mousePosition };
				OnFingerDown?.Invoke(dedo);
			}
			else if (dedo != null)
			{
				dedo.LastScreenPosition = dedo.ScreenPosition;
				dedo.ScreenPosition = Input.mousePosition;
				if (Input.GetMouseButtonUp(0))
				{
					OnFingerUp?.Invoke(dedo);
					dedo = null;
				}
			}
		}

		public static void MoveObject(Transform transform, Vector2 deltaScreenPosition)
		{
			Camera camera = Camera.main;
			Vector3 screen = camera.WorldToScreenPoint(transform.position);
			Ray ray = camera.ScreenPointToRay(new Vector3(screen.x + deltaScreenPosition.x, screen.y + deltaScreenPosition.y, 0));
			transform.position = new Vector3(ray.origin.x, ray.origin.y, transform.position.z);
		}
	}
}
