using UnityEngine;

public class BotonSalir : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void OnMouseDown()
	{
		GetComponent<AudioSource>().Play();
		// Leaves the time scale at 3x on the way back to the menu.
		Time.timeScale = 3f;
		Application.LoadLevel("MainMenu");
	}
}
