/*
 * Sets the Plane's background material and the grass texture at scene start from the scenario name
 * stored in EstadoJuego.
 */
using UnityEngine;

public class CargarFondo : MonoBehaviour
{
	public GameObject Plane;
	public GameObject Endless2Terrain, MeshPiece;
	public Material DAY, AFTERNOON, NIGHT, GrassColor, GrassColor2, GrassColor3;
	public Texture grass5b, grass5b2, grass5b3;
	
	// Use this for initialization
	void Start ()
	{
		string escenario = EstadoJuego.estadoJuego.escenarioescogido;
		
		Renderer rend = Plane.GetComponent<Renderer>();
		TerrainDisplayer PC = Endless2Terrain.GetComponent<TerrainDisplayer>();
		
		Endless2Terrain = GameObject.Find("Endless 2D Terrain");
		// Only "DIA", "TARDE" and "NOCHE" are matched; any other value leaves both as set in the
		// scene. SetTexture changes the GrassColor material asset itself, so every renderer using
		// it changes.
		if(escenario == "DIA")
		{
			rend.material = DAY;
			GrassColor.SetTexture("_MainTex", grass5b);
		}
		else if(escenario == "TARDE")
		{
			rend.material = AFTERNOON;
			GrassColor.SetTexture("_MainTex", grass5b2);
		}
		else if(escenario == "NOCHE")
		{
			rend.material = NIGHT;
			GrassColor.SetTexture("_MainTex", grass5b3);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
