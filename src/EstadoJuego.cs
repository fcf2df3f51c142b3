using UnityEngine;

/// <summary>
/// Game state that survives scene loads: the mode, the scores, the last winner and the chosen
/// scene. Its methods are reached by name through NotificationCenter, so each name must match the
/// posted string exactly.
/// </summary>
public class EstadoJuego : MonoBehaviour {

    public string escenarioescogido = "DIA";
    /// <summary>
    /// This holds the single instance that is kept; any later copy destroys itself in Awake.
    /// </summary>
    public static EstadoJuego estadoJuego;
    public int gametype;
    public int scoreP1;
    public int scoreP2;

    public string ultimoganador;
    // Use this for initialization
    void Awake(){
  
        //Comprovem si alguna instancia de EstadoJuego ha estat definida
        if (estadoJuego == null){
            //En aquest cas no, doncs definim this (la actual instancia de EstadoJuego) com a EstadoJuego
            estadoJuego = this;
            //Fem que l'objecte no es destrueixi en canviar d'escena
            DontDestroyOnLoad(gameObject);
            Debug.Log("Soy el primero!");
            //Interpretem si ja hi ha un EstadoJuego definit (l'anterior instancia creada)
        }else if (estadoJuego != this){
            //Destrueix aquesta instancia per que ja ne existeix una i no te part de l'escena
            Destroy(gameObject);
            // Destroy takes effect at the end of the frame, so this log still runs.
            Debug.Log("Ya existe un objeto EstadoJuego, me autodestruyo");
        }
  
    }

    // Use this for initialization
    void Start () {

        // Gametype 0 is player against player and 1 is against the computer. The kept instance
        // runs Start only once, so these defaults are not reapplied on a scene reload.
        gametype = 0;
        NotificationCenter.DefaultCenter ().AddObserver (this, "P1VP2");
        NotificationCenter.DefaultCenter ().AddObserver (this, "P1VCPU");
        NotificationCenter.DefaultCenter().AddObserver(this, "ganaP1");
        NotificationCenter.DefaultCenter().AddObserver(this, "ganaP2");
        NotificationCenter.DefaultCenter ().AddObserver (this, "MUTE");
        NotificationCenter.DefaultCenter ().AddObserver (this, "UNMUTE");
        NotificationCenter.DefaultCenter ().AddObserver (this, "ESCENARIOESCOGIDODIA");
        NotificationCenter.DefaultCenter ().AddObserver (this, "ESCENARIOESCOGIDOTARDE");
        NotificationCenter.DefaultCenter ().AddObserver (this, "ESCENARIOESCOGIDONOCHE");
        // Before any win is recorded, the last winner reads "P2".
        ultimoganador = "P2";
    }

    /// <summary>
    /// Choosing a mode always resets both scores to zero.
    /// </summary>
    void P1VP2(){
        gametype = 0;
        scoreP1 = 0;
        scoreP2 = 0;
        Debug.Log("Gametype: " + gametype);
    }

    void P1VCPU()
    {
        gametype = 1;
        scoreP1 = 0;
        scoreP2 = 0;
        Debug.Log("Gametype: " + gametype);
    }
    void ganaP1()
    {
        scoreP1++;
        ultimoganador = "P1";
        Debug.Log("Score P1: " + scoreP1 + ", Score P2: " + scoreP2);
    }
    void ganaP2()
    {
        scoreP2++;
        ultimoganador = "P2";
        Debug.Log("Score P1: " + scoreP1 + ", Score P2: " + scoreP2);
    }

    void ESCENARIOESCOGIDODIA()
    {
        escenarioescogido = "DIA";
        Debug.Log("Escenario escogido: " + escenarioescogido);

    }

    void ESCENARIOESCOGIDOTARDE()
    {
        escenarioescogido = "TARDE";
        Debug.Log("Escenario escogido: " + escenarioescogido);
    }

    void ESCENARIOESCOGIDONOCHE()
    {
        escenarioescogido = "NOCHE";
        Debug.Log("Escenario escogido: " + escenarioescogido);
    }
    void MUTE()
    {
        // This pauses the audio system rather than lowering the volume, so UNMUTE resumes sounds
        // where they stopped.
        AudioListener.pause = true;
        
    }
    void UNMUTE()
    {
        AudioListener.pause = false;
        
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
