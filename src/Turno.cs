using UnityEngine;

public class Turno : MonoBehaviour
{
    public GameObject Mira, MiraCompleta, CBall, indicador, botondisparo, botondisparo1,
    CameraPause, Contador, ContadorShadow, UIGreenTurn, UIRedTurn, UIGreenTurnShadow, UIRedTurnShadow,
    BloqueoCPU;

    public int TurnoActual = 1, TurnoInicial = 1; // Empieza con el TurnoActual en 1
    public int gametype;

    public bool TurnoJugador1, TurnoJugador2, turnoCambio;

    public Vector3 nuevoViento, mira1, mira2, posboton1, posboton2;
    public float contador30, contadorPause;

    TextMesh ContadorTMesh, ContadorShadowTMesh;
    public string ultimoganador;


    void Start()
    {
        Contador = GameObject.Find("Contador"); // Objeto contador del turno
        ContadorTMesh = Contador.GetComponent<TextMesh>();
        ContadorShadow = GameObject.Find("Contador Shadow");
        ContadorShadowTMesh = ContadorShadow.GetComponent<TextMesh>();

        CBall = GameObject.Find("CBall");
        indicador = GameObject.Find("indicadorpotencia");

        contador30 = 30f; // El turno dura 30 seg
        contadorPause = 30f;

        MiraCompleta = GameObject.Find("MiraCompleta");
        botondisparo = GameObject.Find("botondisparo");
        botondisparo1 = GameObject.Find("botondisparo 1");

        mira1 = MiraCompleta.GetComponent<Transform>().position;

        // The second aim position is the first one shifted 93.2 units along x, so both sides stay
        // at a fixed distance.
        mira2 = mira1 + new Vector3(93.2f, 0, 0);

        posboton1 = botondisparo.GetComponent<Transform>().position;
        posboton2 = botondisparo1.GetComponent<Transform>().position;

        Viento ChangeWind = CBall.GetComponent<Viento>();
        nuevoViento = ChangeWind.cambiodireccion();

        TurnoActual = 1;
        TurnoJugador1 = true;
        TurnoJugador2 = false;


        UIGreenTurn.SetActive(true);
        UIGreenTurnShadow.SetActive(true);

        UIRedTurn.SetActive(false);
        UIRedTurnShadow.SetActive(false);

        EstadoJuego estadoJuego = GameObject.Find("EstadoJuego").GetComponent<EstadoJuego>();
        ultimoganador = estadoJuego.ultimoganador;
        Debug.Log("Ultimoganador: " + ultimoganador);

        // Any value other than "null" or "P1" leaves turnoCambio false, so player 1 starts as set
        // above.
        if (ultimoganador == "null"){
            turnoCambio = false;  //no hacer nada en Start si ultimo ganador es \"null\"
        }
            
        // When P1 won last, the counter moves to an even turn and the next Update hands the first
        // turn to player 2 and rolls a new wind.
        if (ultimoganador == "P1"){
            turnoCambio = true;
            TurnoActual++;
        }

        
        //Current UI Tapa el grafico y menu de Pause
        if (EstadoJuego.estadoJuego.gametype == 0){ //GameType multiplayer
            BloqueoCPU.SetActive(false);
        }
        
    }

    // Update is called once per frame
    
    void Update()
    {
        // The countdown runs at one third of real time, so the displayed 30 lasts about 90
        // seconds; it also stops while Time.timeScale is 0 during pause.
        contador30 -= (Time.deltaTime/3); // (1 segundo del timeUpdate)/3
        ContadorTMesh.text = contador30.ToString("0");
        ContadorShadowTMesh.text = contador30.ToString("0");

        // On timeout the turn passes without a shot; TurnoActual grows without bound and only its
        // parity is used.
        if (contador30 <= 0) // Turno parcial
        { //Si no se disparo, cambia el turno, se resetea el contador
            contador30 = 30f;
            turnoCambio = true;
            TurnoActual++;
        }
           

        if (Input.GetKeyDown(KeyCode.Escape) && !CameraPause.activeInHierarchy){ // Pausa con {Esc}
            Time.timeScale = 0;
            Debug.Log("Saliendo...");
            CameraPause.SetActive(true);
        }
            

        if (turnoCambio)
        {

            // Cleared first so the switch runs once per turn change even if a later step throws.
            turnoCambio = false;
            
            // Looked up by name on every switch, so an inactive "Mira" object is not found.
            Mira = GameObject.Find("Mira");

            BoxCollider[] components = MiraCompleta.GetComponents<BoxCollider>();
            foreach(BoxCollider b in components)
            {
                b.enabled = true;
            }

            botondisparo.GetComponent<SpriteRenderer>().enabled = true;
            botondisparo.GetComponent<BoxCollider>().enabled = true;
            // The fire button is reset to side 1 here and moved to side 2 only on even turns.
            botondisparo.GetComponent<Transform>().position = posboton1;
            
            indicador.GetComponent<SpriteRenderer>().enabled = true;
            Mira.GetComponent<SpriteRenderer>().enabled = true;
            MiraCompleta.GetComponent<BoxCollider>().enabled = true;
            // Resets the clock when a shot ended the turn before the timeout did.
            contador30 = 30f;
            actualizarTurno();
        }
    }
    /// <summary>
    /// Even TurnoActual is player 2 (red), odd is player 1 (green); every switch rolls a new wind.
    /// </summary>
    void actualizarTurno()
    {
        
        gametype = EstadoJuego.estadoJuego.gametype;

        Contador.GetComponent<MeshRenderer>().enabled = true;
        ContadorShadow.GetComponent<MeshRenderer>().enabled = true;

        if (gametype == 0){ //GameType multiplayer
        
            if (TurnoActual % 2 == 0) // Entra el turno 2, entra a PLAYER 2
            {
                TurnoJugador2 = true;
                TurnoJugador1 = false;
                
                UIGreenTurn.SetActive(false);
                UIGreenTurnShadow.SetActive(false);
                
                UIRedTurn.SetActive(true);
                UIRedTurnShadow.SetActive(true);
                
                // Rotating 180 degrees about y mirrors the aim so it points left from the right
                // side.
                MiraCompleta.transform.rotation = Quaternion.Euler(0, 180, 0); // aqui gira en la posicion derecha
                MiraCompleta.transform.position = mira2;

                botondisparo.GetComponent<Transform>().position = posboton2; //si esta en 2p va a la posicion 2

                //cambio los valores de inicio del indicador segun el jugador
                Apuntar Dir = MiraCompleta.GetComponent<Apuntar>(); //accediendo a estos valores los inicializó
                indicador.transform.position = Dir.posicionnuevaR; // accedo a la variable de inicializacion

                Viento ChangeWind = CBall.GetComponent<Viento>();
                nuevoViento = ChangeWind.cambiodireccion();

                Debug.Log("Gametype: " + gametype);
            }
            else  // Turno impar al Player 1 y sale PLAYER 2
            {
                TurnoJugador1 = true;
                TurnoJugador2 = false;
                
                UIGreenTurn.SetActive(true);
                UIGreenTurnShadow.SetActive(true);
                
                UIRedTurn.SetActive(false);
                UIRedTurnShadow.SetActive(false);
                
                MiraCompleta.transform.rotation = Quaternion.Euler(0, 0, 0);
                MiraCompleta.transform.position = mira1;

                Apuntar Dir = MiraCompleta.GetComponent<Apuntar>();  //accediendo a estos valores los inicializó
                indicador.transform.position = Dir.posicionnuevaL; // accedo a la variable de inicializacion

                Viento ChangeWind = CBall.GetComponent<Viento>();
                nuevoViento = ChangeWind.cambiodireccion();

            }
                

        } else if (gametype == 1){ //gametype singleplayer contra CPU

           if (TurnoActual % 2 == 0) // Entra el turno 2, entra a PLAYER 2
            {
                TurnoJugador2 = true;
                TurnoJugador1 = false;
                
                UIGreenTurn.SetActive(false);
                UIGreenTurnShadow.SetActive(false);
                
                UIRedTurn.SetActive(true);
                UIRedTurnShadow.SetActive(true);
                
                MiraCompleta.transform.rotation = Quaternion.Euler(0, 180, 0); // aqui gira en la posicion derecha
                MiraCompleta.transform.position = mira2;

                botondisparo.GetComponent<Transform>().position = posboton2; //si esta en 2p va a la posicion 2

                //cambio los valores de inicio del indicador segun el jugador
                Apuntar Dir = MiraCompleta.GetComponent<Apuntar>(); //accediendo a estos valores los inicializó
                indicador.transform.position = Dir.posicionnuevaR; // accedo a la variable de inicializacion

                Viento ChangeWind = CBall.GetComponent<Viento>();
                nuevoViento = ChangeWind.cambiodireccion();

                Apuntar disparoautomaticoapuntado = MiraCompleta.GetComponent<Apuntar>();
                // In computer mode the opponent aims and then fires through a coroutine started on
                // this object, so disabling this object stops the automatic shot.
                disparoautomaticoapuntado.StartLerpingCPU(); //se acerca por single player

                

                Disparo botondisparo2 = botondisparo.GetComponent<Disparo>(); //create a reference to the Disparo script
                StartCoroutine(botondisparo2.disparoautomatico());

                

                
                Debug.Log("Gametype: " + gametype);
                Debug.Log("Se llamo a disparar automaticamente");
            }
            else  // Turno impar al Player 1 y sale PLAYER 2
            {
                TurnoJugador1 = true;
                TurnoJugador2 = false;
                
                UIGreenTurn.SetActive(true);
                UIGreenTurnShadow.SetActive(true);
                
                UIRedTurn.SetActive(false);
                UIRedTurnShadow.SetActive(false);
                
                MiraCompleta.transform.rotation = Quaternion.Euler(0, 0, 0);
                MiraCompleta.transform.position = mira1;

                Apuntar Dir = MiraCompleta.GetComponent<Apuntar>();  //accediendo a estos valores los inicializó
                indicador.transform.position = Dir.posicionnuevaL; // accedo a la variable de inicializacion

                Viento ChangeWind = CBall.GetComponent<Viento>();
                nuevoViento = ChangeWind.cambiodireccion();

            }
        }
    }
}
