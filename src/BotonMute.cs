/*
 * Toggles the sound icons: Start shows the icon matching AudioListener.pause, and each click swaps
 * which of the two is active and posts MUTE or UNMUTE through NotificationCenter.
 */
using UnityEngine;

public class BotonMute : MonoBehaviour 
{
	public GameObject soundon, soundoff;
	
	// Use this for initialization
	void Start () 
	{
		if(AudioListener.pause == true)
		{
			soundon.SetActive(false);
			soundoff.SetActive(true);
		}
		else if(AudioListener.pause == false)
		{
			soundon.SetActive(true);
			soundoff.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	void OnMouseDown()
	{
		// The active icon decides the direction; if neither is active, the click does nothing.
		if(soundon.activeInHierarchy == true)
		{
			soundon.SetActive(false);
			soundoff.SetActive(true);
			NotificationCenter.DefaultCenter().PostNotification(this, "MUTE");
		}
		else if(soundoff.activeInHierarchy == true)
		{
			soundon.SetActive(true);
			soundoff.SetActive(false);
			NotificationCenter.DefaultCenter().PostNotification(this, "UNMUTE");
		}
		
	}
}
