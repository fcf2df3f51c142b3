/*
 * Sets up the scrolling sky and the grass for whichever scenario is stored in EstadoJuego: "DIA",
 * "TARDE" or "NOCHE". Each case picks a sky material, a grass texture and a marker position.
 * Update then slides the sky texture horizontally over time.
 */
using UnityEngine;

public class AnimacionFondo : MonoBehaviour 
{
	private float tiempoinicio;
	public GameObject endless2terrain;
	private float velocidad = 0.003f;

	public GameObject Selected;
	public GameObject PlaneDay;
	public GameObject PlaneAfternoon;
	public GameObject PlaneNight;

	private Renderer GameObjectRenderer; 

	public Material DAY;
	public Material AFTERNOON;
	public Material NIGHT;
	public Material GrassColor;

	public Texture grass5b;
	public Texture grass5b2;
	public Texture grass5b3;


	void Start () {
		string chosen = EstadoJuego.estadoJuego.escenarioescogido;
		GameObjectRenderer = GetComponent<Renderer>(); 
		// If the stored string matches none of the three names, the renderer keeps its current
		// material and nothing else changes.
		if (chosen == "DIA") {
			GameObjectRenderer.material = DAY;
			// GrassColor is a material asset. Changing its texture affects every renderer that
			// shares it.
			GrassColor.SetTexture ("_MainTex", grass5b);
			Selected.transform.position = PlaneDay.transform.position;
		} else if (chosen == "TARDE") {
			GameObjectRenderer.material = AFTERNOON;
			GrassColor.SetTexture ("_MainTex", grass5b2);
			Selected.transform.position = PlaneAfternoon.transform.position;
		} else if (chosen == "NOCHE") {
			GameObjectRenderer.material = NIGHT;
			GrassColor.SetTexture ("_MainTex", grass5b3);
			Selected.transform.position = PlaneNight.transform.position;
		}
	}
	void Update () {
		// The offset grows by 0.003 per second and wraps with % 1. At Time.time 100 it is 0.3, and
		// it repeats about every 333 seconds.
		GameObjectRenderer.material.mainTextureOffset=new Vector2((Time.time - tiempoinicio) * velocidad % 1, 0);
	}
}
