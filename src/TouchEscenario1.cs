/*
 * Clicking this object picks the day setting. It posts ESCENARIOESCOGIDODIA, which EstadoJuego
 * observes in order to store "DIA", plays a sound, gives Plane the DAY material and moves the
 * Selected marker onto PlaneDay.
 */
using UnityEngine;

public class TouchEscenario1 : MonoBehaviour {
	
	public GameObject Selected;
    public GameObject PlaneDay;
    public GameObject Plane;
    public Material DAY;
    public Material AFTERNOON;
    public Material NIGHT;
    public Material GrassColor;
    public Texture grass5b;
    public Texture grass5b2;
    public Texture grass5b3;

    Renderer GameObjectRenderer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "ESCENARIOESCOGIDODIA");
        Selected.transform.position = transform.position;
        GetComponent<AudioSource>().Play();
        GameObjectRenderer = Plane.GetComponent<Renderer>();
        GameObjectRenderer.material = DAY; 
        // GrassColor is a shared Material, so every renderer using it shows the new texture.
        GrassColor.SetTexture("_MainTex", grass5b);
        Selected.transform.position = PlaneDay.transform.position;

    }
}
