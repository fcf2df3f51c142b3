using UnityEngine;

public class BotonPlay1vCPU : MonoBehaviour 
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
		// Announces the player-versus-computer mode, then loads GameScene.
		NotificationCenter.DefaultCenter().PostNotification(this, "P1VCPU");
		Debug.Log("P1vsCPU");
		Application.LoadLevel("GameScene");
	}
}
