/*
 * Aims two cannons at a point the player picks on the object named MiraCompleta. A mouse click
 * (Update) or a drag that began on this object (OnFingerDown, LateUpdate) calls StartLerping.
 * StartLerping ray-casts the cursor, puts the power indicator on the hit point, turns its offset
 * from the cannon's start position into an angle and a distance, and sets a target rotation and a
 * flag. FixedUpdate then slerps the cannon from its previous target to the new one over
 * timeTakenDuringLerp seconds. StartLerpingCPU does the same for the right cannon with a random
 * aim point.
 */
using Lean;
using UnityEngine;

public class Apuntar : MonoBehaviour
{
	public GameObject indicador;
	public GameObject leftcannon, lcannon;
	public GameObject rightcannon, rcannon;
	public GameObject CBall;
	public GameObject miracompleta;
	
	
	/// <summary>
	/// Indicator starting points that aim offsets are measured from; the right one is the left one
	/// shifted 93.2 units along x.
	/// </summary>
	private Vector3 posicioninicial, posicioninicialR;
	private Vector3 rotacionA, rotacionAR;
	private Vector3 rotacionB, rotacionBR;
	public Vector3 posicionnuevaL, posicionnuevaR;
	private float a,b,alfaR,anguloactual,t,RawLerp,Lerp;
	private Quaternion ErotacionA, ErotacionAR;
	private Quaternion ErotacionB, ErotacionBR;
	public float c,alfa;
	private bool isLerpingL, isLerpingR;
	/// <summary>
	/// Shared by both cannons, so a new aim on one restarts the timing of any slerp still running
	/// on the other.
	/// </summary>
	private float timeStartedLerping;
	public float timeTakenDuringLerp = 1f;

	// Only accept fingers that are currently touching the screen
	private LeanFinger draggingFinger;

	// This gets called every time the scipt is enabled
	protected virtual void OnEnable()
	{
		// Hook into the events we need
		LeanTouch.OnFingerDown += OnFingerDown;
		LeanTouch.OnFingerUp   += OnFingerUp;
	}
	
	// This gets called every time the script is disabled
	protected virtual void OnDisable()
	{
		// Unhook the events
		LeanTouch.OnFingerDown -= OnFingerDown;
		LeanTouch.OnFingerUp   -= OnFingerUp;
	}
	
	
	void Start () 
	{
		
		CBall = GameObject.Find("CBall");
		miracompleta = GameObject.Find("MiraCompleta");
		indicador = GameObject.Find("indicadorpotencia");
		posicioninicial = indicador.transform.position;
		posicioninicialR = posicioninicial + new Vector3(93.2f, 0, 0);
		leftcannon = GameObject.Find("LeftCannon");
		lcannon = leftcannon.transform.Find("LCannon").gameObject;
		rightcannon = GameObject.Find("RightCannon");
		rcannon = rightcannon.transform.Find("RCannon").gameObject;
		rotacionA = new Vector3(0,0,270);
		ErotacionA = Quaternion.Euler(rotacionA);
		rotacionAR = new Vector3(0,180,270);
		ErotacionAR = Quaternion.Euler(rotacionAR);
		lcannon.transform.rotation = ErotacionA;
		rcannon.transform.rotation = ErotacionAR;

		
	}
	
	// This gets called after the Update method, but only if the behaviour is enabled
	protected virtual void LateUpdate()
	{
		// Get the turn
		Turno turno = CBall.GetComponent<Turno>();
		// If we're currently dragging a finger, move the crosshair with it
		if (draggingFinger != null)
		{
			// Drag aiming runs for gametype 0 on any turn and for gametype 1 only on player 1's
			// turn; StartLerping then checks whose turn it is.
			if(EstadoJuego.estadoJuego.gametype == 0)
			{
				// Place the dragging crosshair there
				LeanTouch.MoveObject(indicador.transform, draggingFinger.DeltaScreenPosition);
				StartLerping();
				
			}
			else if(EstadoJuego.estadoJuego.gametype == 1 && turno.TurnoJugador1)
			{
				// Place the dragging crosshair there
				LeanTouch.MoveObject(indicador.transform, draggingFinger.DeltaScreenPosition);
				StartLerping();
				
			}
		}
	}
	
	public void OnFingerDown(LeanFinger finger)
	{
		// Get the world position
		Ray    ray   = finger.GetRay();
		RaycastHit hit = default(RaycastHit);
		
		// Cast a ray out into the scene
		if (Physics.Raycast(ray, out hit, float.PositiveInfinity))
		{
			// Make sure the collider belongs to the current object
			if (hit.collider.gameObject == gameObject)
			{
				// Only a finger that went down on this object's collider drives the drag in
				// LateUpdate.
				draggingFinger = finger;
			}
		}
	}
	
	public void OnFingerUp(LeanFinger finger)
	{
		// Stop dragging?
		if (finger == draggingFinger)
		{
			draggingFinger = null;
		}
	}
	
	void OnMouseDown()
	{
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// A hit on any collider plays the MiraCompleta sound, but StartLerping only aims when
			// the hit object is named MiraCompleta.
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			
			if (Physics.Raycast(ray, out hit))
			{
				miracompleta.GetComponent<AudioSource>().Play();
				StartLerping();
			}
		}
	}

	void FixedUpdate()
	{
		if(isLerpingL)
		{
			// Progress is elapsed time over the duration: with timeTakenDuringLerp = 1 and 0.5 s
			// elapsed the barrel is halfway; Slerp clamps values above 1, and the flag is cleared
			// once 1 is reached.
			float timeSinceStarted = Time.time - timeStartedLerping;
			float percentageComplete = timeSinceStarted / timeTakenDuringLerp;
			
			lcannon.transform.rotation = Quaternion.Slerp(ErotacionA, ErotacionB, percentageComplete);
			if(percentageComplete >= 1.0f)
			{
				isLerpingL = false;
			}
		}
		
		if(isLerpingR)
		{
			float timeSinceStarted = Time.time - timeStartedLerping;
			float percentageComplete = timeSinceStarted / timeTakenDuringLerp;
			
			rcannon.transform.rotation = Quaternion.Slerp(ErotacionAR, ErotacionBR, percentageComplete);
			if(percentageComplete >= 1.0f)
			{
				isLerpingR = false;
			}
		}
		
		
	}

	void StartLerping()
	{
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// The right cannon is aimed from here only in gametype 0.
		if(Physics.Raycast(ray, out hit) && hit.collider.gameObject.name == "MiraCompleta")
		{
			Turno turno = CBall.GetComponent<Turno>();
			
			if (turno.TurnoJugador1)
			{
				isLerpingL = true;
				timeStartedLerping = Time.time;
				
				indicador.transform.position = hit.point;
				posicionnuevaL = indicador.transform.position;
				// a and b are the rise and run from the start point: a = 10, b = 10 gives alfa =
				// 45 and c = 10 / sin 45° ≈ 14.14, the straight-line distance.
				a = posicionnuevaL.y - posicioninicial.y;
				b = posicionnuevaL.x - posicioninicial.x;
				alfaR = Mathf.Atan(a/b);
				alfa = 180 * Mathf.Atan (a/b) / Mathf.PI;
				// When a is 0 the sine is 0, so the run b is used as the distance instead.
				c = a == 0 ? b : a/Mathf.Sin(alfaR);
				Debug.Log("Valores: a=" + a + ", b=" + b + ", c=" + c + ", alfa=" + alfa);
				if(leftcannon.transform.rotation.z + alfa > 0)
				{
					rotacionB = new Vector3(0, 0, (lcannon.transform.rotation.z + alfa)-90);
				}
				else
				{
					rotacionB = new Vector3(0, 0, (lcannon.transform.rotation.z + alfa));
				}
				
				// The slerp goes from the previous target to the new one, and the new target is
				// kept as the start for the next aim.
				ErotacionA = Quaternion.Euler(rotacionA);
				ErotacionB = Quaternion.Euler(rotacionB);
				
				rotacionA = rotacionB;
				indicador.transform.position += new Vector3(0,0,-1);
			}
			else if(turno.TurnoJugador2 && EstadoJuego.estadoJuego.gametype == 0)
			{
				isLerpingR = true;
				timeStartedLerping = Time.time;
				
				indicador.transform.position = hit.point;
				posicionnuevaR = indicador.transform.position;
				a = posicionnuevaR.y - posicioninicialR.y;
				// The run is negated for the right cannon so an aim point to its left gives a
				// positive run, mirroring the left cannon's angle.
				b = -(posicionnuevaR.x - posicioninicialR.x);
				alfaR = Mathf.Atan(a/b);
				alfa = 180 * Mathf.Atan (a/b) / Mathf.PI;
				c = a == 0 ? b : a/Mathf.Sin(alfaR);
				Debug.Log("Valores: a=" + a + ", b=" + b + ", c=" + c + ", alfa=" + alfa);
				
				if(rightcannon.transform.rotation.z + alfa > 0)
				{
					rotacionBR = new Vector3(0, 180, (rcannon.transform.rotation.z + alfa)-90);
				}
				else
				{
					rotacionBR = new Vector3(0, 180, (rcannon.transform.rotation.z + alfa));
				}
				
				ErotacionAR = Quaternion.Euler(rotacionAR);
				ErotacionBR = Quaternion.Euler(rotacionBR);
				
				rotacionAR = rotacionBR;
				indicador.transform.position += new Vector3(0,0,-1);
			}
		}
	}
	public void StartLerpingCPU()
	{
		Turno turno = CBall.GetComponent<Turno>();
			
		// Runs only on player 2's turn, whatever the gametype.
		if (turno.TurnoJugador2)
		{
			isLerpingR = true;
			timeStartedLerping = Time.time;
			
			// The aim point is the MiraCompleta position moved 14 to 28 units in -x and 14 to 28
			// units in +y, picked at random.
			indicador.transform.position = miracompleta.transform.position + new Vector3(Random.Range(-14f,-28f), Random.Range(14f, 28f), 0);
			posicionnuevaR = indicador.transform.position;
			a = posicionnuevaR.y - posicioninicialR.y;
			b = -(posicionnuevaR.x - posicioninicialR.x);
			alfaR = Mathf.Atan(a/b);
			alfa = 180 * Mathf.Atan (a/b) / Mathf.PI;
			c = a/Mathf.Sin(alfaR);
			Debug.Log("Valores: a=" + a + ", b=" + b + ", c=" + c + ", alfa=" + alfa);
				
			if(rightcannon.transform.rotation.z + alfa > 0)
			{
				rotacionBR = new Vector3(0, 180, (rcannon.transform.rotation.z + alfa)-90);
			}
			else
			{
				rotacionBR = new Vector3(0, 180, (rcannon.transform.rotation.z + alfa));
			}
			
			ErotacionAR = Quaternion.Euler(rotacionAR);
			ErotacionBR = Quaternion.Euler(rotacionBR);
			
			rotacionAR = rotacionBR;
			indicador.transform.position += new Vector3(0,0,-1);
		}
		
	}
}
