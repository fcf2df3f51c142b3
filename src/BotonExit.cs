using UnityEngine;

public class BotonExit : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape quits as well as the button. Application.Quit has no effect in the editor.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("Saliendo...");
			Application.Quit();
		}
	}
	
	void OnMouseDown()
	{
		GetComponent<AudioSource>().Play();
		Application.Quit();
	}
}
