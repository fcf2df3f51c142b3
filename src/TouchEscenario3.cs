/*
 * Clicking this object picks the night setting. It posts ESCENARIOESCOGIDONOCHE, which EstadoJuego
 * observes in order to store "NOCHE", plays a sound, gives Plane the NIGHT material and moves
 * Selected onto PlaneNight.
 */
using UnityEngine;

public class TouchEscenario3 : MonoBehaviour {

    public GameObject Selected;
    public GameObject PlaneNight;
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
        NotificationCenter.DefaultCenter().PostNotification(this, "ESCENARIOESCOGIDONOCHE");
        Selected.transform.position = transform.position;
        GetComponent<AudioSource>().Play();
        GameObjectRenderer = Plane.GetComponent<Renderer>();
        GameObjectRenderer.material = NIGHT;
        // Because GrassColor is shared, every renderer using it switches to grass5b3.
        GrassColor.SetTexture("_MainTex", grass5b3);
        Selected.transform.position = PlaneNight.transform.position;

    }
}
