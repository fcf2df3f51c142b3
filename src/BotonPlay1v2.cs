using UnityEngine;

public class BotonPlay1v2 : MonoBehaviour 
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
		// Announces the two-player mode, then loads GameScene.
		NotificationCenter.DefaultCenter().PostNotification(this, "P1VP2");
		Debug.Log("P1vsP2");
		Application.LoadLevel("GameScene");
	}
}
