/*
 * Closes the pause overlay on click: plays its sound, deactivates CameraPause and sets the time
 * scale to 3.
 */
using UnityEngine;

public class BotonCancelar : MonoBehaviour 
{
	public GameObject CameraPause;
	public GameObject CBall;
	public GameObject Contador, ContadorShadow;

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void OnMouseDown()
	{
		GetComponent<AudioSource>().Play();
		CameraPause.SetActive(false);
		Time.timeScale = 3f;
	}
	
}
