/*
 * Finds the object named "Terrain" and slides it along x at 0.3 units per second. At Time.time 10
 * it sits at x 3, and it jumps back to 0 after reaching 500.
 */
using UnityEngine;

public class AnimacionTerrain : MonoBehaviour 
{
	private float tiempoinicio;
	public GameObject endless2terrain;
	private float velocidad = 0.003f;


	void Start () {
		endless2terrain = GameObject.Find ("Terrain");
	}
	void Update () {
		endless2terrain.transform.position = new Vector3((Time.time - tiempoinicio) * velocidad * 100 % 500, 0, 0);
	}
}
