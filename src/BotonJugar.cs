using UnityEngine;

public class BotonJugar : MonoBehaviour 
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
		Application.LoadLevel("GameScene");
		// The time scale is global, so 3x carries into GameScene.
		Time.timeScale = 3f;
	}
}
