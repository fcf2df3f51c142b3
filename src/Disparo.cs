/*
 * Fires the cannonball for the current turn, either when this object is clicked or through the
 * disparoautomatico coroutine, which always fires from the right cannon. Start caches the scene
 * objects by name, so both firing paths need it to have run first. Each shot hides the fire
 * button, the aim sprites and the turn counter, reads the launch angle from the cannon's z
 * rotation and the power from Apuntar.c, places CBall at the cannon and gives it an impulse. Half
 * a second later the wind in Turno.nuevoViento is applied, and half a second after that the muzzle
 * flash is hidden and Turno.TurnoActual is advanced.
 */
using UnityEngine;
using System.Collections;

public class Disparo : MonoBehaviour {

    GameObject indicador;
    GameObject Mira;
    GameObject MiraCompleta;
    GameObject leftcannon;
    GameObject rightcannon;
    GameObject rcannon;
    GameObject lcannon;
    GameObject CBall;
    GameObject botondisparo;
    GameObject LBang;
    GameObject RBang;
    GameObject Contador;
    GameObject ContadorShadow;

    Vector3 posicion;

    float angulo;
    float potenciaC;
    float compXb;
    float compYa;
    float multiplicadorpotencia;
    Vector3 nuevoviento;

    Rigidbody rigidb;
    Rigidbody CBallrigid;


    // Use this for initialization
    void Start() {
        CBall = GameObject.Find("CBall");
        Mira = GameObject.Find("Mira");
        MiraCompleta = GameObject.Find("MiraCompleta");
        botondisparo = GameObject.Find("botondisparo");
        indicador = GameObject.Find("indicadorpotencia");
        rightcannon = GameObject.Find("RightCannon");
        // RCannon and LCannon are looked up as children of the cannon objects; if a child is
        // missing, Find returns null and reading .gameObject throws.
        rcannon = rightcannon.transform.Find("RCannon").gameObject;
        leftcannon = GameObject.Find("LeftCannon");
        lcannon = leftcannon.transform.Find("LCannon").gameObject;
        Contador = GameObject.Find("Contador");
        ContadorShadow = GameObject.Find("Contador Shadow");
        RBang = GameObject.Find("RBang");
        LBang = GameObject.Find("LBang");
        // Scales every launch impulse, so a power of 20 gives an impulse of magnitude 30.
        multiplicadorpotencia = 1.5f;

    }

    //Disparo automatico
    public IEnumerator disparoautomatico() {
        
        botondisparo.GetComponent<SpriteRenderer>().enabled = false;
        botondisparo.GetComponent<BoxCollider>().enabled = false;

        // The button's sprite and collider are already off, so it cannot be clicked during this
        // wait.
        yield return new WaitForSeconds(2.0f);

        Debug.Log("Se ha disparado la bala");
        indicador.GetComponent<SpriteRenderer>().enabled = false;
        Mira.GetComponent<SpriteRenderer>().enabled = false;

        // Every BoxCollider on MiraCompleta is disabled, so none of them gets mouse events during
        // the shot.
        BoxCollider[] myColliders = MiraCompleta.GetComponents<BoxCollider>();
        foreach (BoxCollider bc in myColliders) {
            bc.enabled = false;
        }

        rcannon.GetComponent<AudioSource>().Play();
        CBall.GetComponent<Renderer>().enabled = true;
        // Subtracting 270 turns the cannon's z rotation into the launch angle; for example, a
        // rotation of 315 gives 45 degrees.
        angulo = rcannon.transform.rotation.eulerAngles.z - 270;
        Apuntar apuntar = MiraCompleta.GetComponent<Apuntar>();
        potenciaC = apuntar.c;
        // Power below 15 is raised to 15. With power 15 and angle 45 the components come out near
        // -10.6 and 10.6, so the impulse is about (-15.9, 15.9, 0).
        if (potenciaC < 15) {
            potenciaC = 15;
        }
        // The x component is negated because the right cannon shoots toward negative x; the
        // left-cannon branch keeps it positive.
        compXb = -(potenciaC * Mathf.Cos(angulo * Mathf.Deg2Rad));
        compYa = (potenciaC * Mathf.Sin(angulo * Mathf.Deg2Rad));
  
        CBall.transform.position = rcannon.transform.position;
        // z is forced to 0 so the ball starts on the z=0 plane whatever the cannon's depth.
        CBall.transform.position = new Vector3(CBall.transform.position.x, CBall.transform.position.y, 0);
        rigidb = CBall.GetComponent<Rigidbody>();
        rigidb.Sleep();
        rigidb.WakeUp();
        rigidb.isKinematic = false;
        rigidb.AddForce(compXb * multiplicadorpotencia, compYa * multiplicadorpotencia, 0, ForceMode.Impulse);
        Turno turno = CBall.GetComponent<Turno>();
        nuevoviento = turno.nuevoViento;
        turno.contador30 = 666;
        Contador.GetComponent<MeshRenderer>().enabled = false;
        ContadorShadow.GetComponent<MeshRenderer> ().enabled = false;

        RBang.GetComponent<SpriteRenderer>().enabled = true;
        yield return new WaitForSeconds(0.5f);
        // A single AddForce call with ForceMode.Acceleration acts for one physics step only, so
        // the wind is a short push half a second into the flight.
        rigidb.AddForce(nuevoviento.x, nuevoviento.y, nuevoviento.z, ForceMode.Acceleration);
        yield return new WaitForSeconds(0.5f);
        RBang.GetComponent<SpriteRenderer>().enabled = false;
        turno.TurnoActual++;
    }

    /// <summary>
    /// Unity runs OnMouseDown as a coroutine because it returns IEnumerator, so the waits do not
    /// block the frame. TurnoJugador1 is checked before TurnoJugador2.
    /// </summary>
    IEnumerator OnMouseDown() {

        GetComponent<AudioSource>().Play();

        CBallrigid = CBall.GetComponent<Rigidbody>();
        CBallrigid.isKinematic = false;

        Turno turno = CBall.GetComponent<Turno>();
        turno.contador30 = 666;
        Contador.GetComponent<MeshRenderer>().enabled = false;
        ContadorShadow.GetComponent<MeshRenderer>().enabled = false;
        nuevoviento = turno.nuevoViento;
        indicador.GetComponent<SpriteRenderer>().enabled = false;
        botondisparo.GetComponent<SpriteRenderer>().enabled = false;
        botondisparo.GetComponent<BoxCollider>().enabled = false;

        Mira.GetComponent<SpriteRenderer>().enabled = false;
        MiraCompleta.GetComponent<BoxCollider>().enabled = false;

        // If neither flag is set, no ball is launched, but the interface is still hidden and
        // TurnoActual is still advanced.
        if (turno.TurnoJugador1) {
            lcannon.GetComponent<AudioSource>().Play();
            CBall.GetComponent<Renderer>().enabled = true;
            angulo = lcannon.transform.rotation.eulerAngles.z - 270;
            Apuntar apuntar = MiraCompleta.GetComponent<Apuntar>();
            potenciaC = apuntar.c;
            if (potenciaC < 15) {
                potenciaC = 15;
            }
            // From the left cannon the x component stays positive, so the shot goes toward
            // positive x.
            compXb = (potenciaC * Mathf.Cos(angulo * Mathf.Deg2Rad));
            compYa = (potenciaC * Mathf.Sin(angulo * Mathf.Deg2Rad));
            CBall.transform.position = lcannon.transform.position;
            CBall.transform.position = new Vector3(CBall.transform.position.x, CBall.transform.position.y, 0);
            rigidb = CBall.GetComponent<Rigidbody>();
            rigidb.Sleep();
            rigidb.WakeUp();
            rigidb.AddForce(compXb * multiplicadorpotencia, compYa * multiplicadorpotencia, 0, ForceMode.Impulse);
            LBang.GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            rigidb.AddForce(nuevoviento.x, nuevoviento.y, nuevoviento.z, ForceMode.Acceleration);
            yield return new WaitForSeconds(0.5f);
            LBang.GetComponent<SpriteRenderer>().enabled = false;
        }
        else if (turno.TurnoJugador2) {
            rcannon.GetComponent<AudioSource>().Play();
            CBall.GetComponent<Renderer>().enabled = true;
            angulo = rcannon.transform.rotation.eulerAngles.z - 270;
            Apuntar apuntar = MiraCompleta.GetComponent<Apuntar>();

            potenciaC = apuntar.c;
            if (potenciaC < 15) {
                potenciaC = 15;
            }
            compXb = -(potenciaC * Mathf.Cos(angulo * Mathf.Deg2Rad));
            compYa = (potenciaC * Mathf.Sin(angulo * Mathf.Deg2Rad));

            CBall.transform.position = rcannon.transform.position;
            CBall.transform.position = new Vector3(CBall.transform.position.x, CBall.transform.position.y, 0);

            rigidb = CBall.GetComponent<Rigidbody>();
            rigidb.Sleep();
            rigidb.WakeUp();
            rigidb.AddForce(compXb * multiplicadorpotencia, compYa * multiplicadorpotencia, 0, ForceMode.Impulse);
            RBang.GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(0.5f);
            rigidb.AddForce(nuevoviento.x, nuevoviento.y, nuevoviento.z, ForceMode.Acceleration);
            yield return new WaitForSeconds(0.5f);
            RBang.GetComponent<SpriteRenderer>().enabled = false;
        }




        turno.TurnoActual++;


    }

    void Update() {
     
    }
}
