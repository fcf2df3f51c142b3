/*
 * Reacts to collisions of its own object and drives the shot's results. A hit on anything carrying
 * Deformable freezes CBall, plays its sound and starts movePoints, which lowers nearby terrain
 * vertices, plays the ground explosion and sets turnoCambio on CBall's Turno. A hit on the object
 * named LeftCannon or RightCannon hides CBall, plays that side's blast, swaps its cannon, mount
 * and pole sprites for the destroyed base and later posts a win notification. Scene objects are
 * located with GameObject.Find, so these exact names must exist in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Deformer : MonoBehaviour
{
    public Mesh mesh;                   
    public Vector3[] verts;             
    public Vector3 colPosition;         
    public float speed = 1.0F;
    public float maxDistance;           

    public GameObject explosion;        
    public GameObject CBall;            
    public GameObject ExpGround;        
    public GameObject LeftCannon;       
    public GameObject RightCannon;      
    public GameObject CameraGameOver;   

    public GameObject RKaboom;          
    public GameObject LKaboom;          
    public GameObject RDestroyedBase;   
    public GameObject LDestroyedBase;   

    public GameObject LMount;           
    public GameObject LCannon;          
    public GameObject LPole;            

    public GameObject RMount;           
    public GameObject RCannon;          
    public GameObject RPole;            

    public GameObject GreenFlag;        
    public GameObject RedFlag;           
    Rigidbody rigidb;                 

    // Start is called before the first frame update
    void Start()
    {
        mesh = GetComponent<MeshFilter>().mesh;
        verts = mesh.vertices;
        GetComponent<MeshFilter>().mesh = mesh;
        CBall = GameObject.Find("CBall");
        // rigidb is the CBall Rigidbody found here at start and frozen in each collision branch.
        rigidb = CBall.GetComponent<Rigidbody>();
    }


    // DETECTA COLISIONES PARA MODIFICAR EL TERRENO
    IEnumerator OnCollisionEnter(Collision other)
    {
        Debug.Log("Collided with " + other.gameObject.name);

        // REALIZA LA EXPLOSIÓN 2D DEL TERRENO
        if (other.gameObject.GetComponent<Deformable>() != null)
        {
            // With contact points the first one gives the impact position; without any, CBall's
            // position shifted 0.5 along negative z is used instead.
            if (other.contacts.Length > 0)
            {   
                CBall.GetComponent<AudioSource>().Play();
                // Making the body kinematic and putting it to sleep stops physics from moving the
                // ball while the explosion plays.
                rigidb.isKinematic = true;
                rigidb.Sleep();
                colPosition = transform.TransformPoint(other.contacts[0].point);
                StartCoroutine(movePoints(other.gameObject));
            } 
            else 
            {
                CBall.GetComponent<AudioSource>().Play();
                Vector3 pos = CBall.transform.position + new Vector3(0f, 0f, -0.5f);
                rigidb.isKinematic = true;
                rigidb.Sleep();
                colPosition = transform.TransformPoint( pos );

                StartCoroutine(movePoints(other.gameObject));
            }
        
        }

        // CORROBORA CUAL DE LOS DOS CAÑONES FUE CHOCADO Y REALIZA LA ANIMACIÓN
        // DE BASE DESTRUIDA, ESTO INDICA EL GANADOR DE LA PARTIDA

        if (other.gameObject.name == "LeftCannon")
        {
            CBall.GetComponent<Renderer>().enabled = false;
            rigidb.isKinematic = true;
            rigidb.Sleep();

            LeftCannon = GameObject.Find("LeftCannon");
            LeftCannon.GetComponent<AudioSource>().Play();
            LKaboom = GameObject.Find("LKaboomanim");
            LKaboom.GetComponent<MeshRenderer>().enabled = true;
            LKaboom.GetComponent<AnimatedSprite>().enabled = true;

            // OnCollisionEnter returns IEnumerator, so Unity runs it as a coroutine and this wait
            // lets the blast animation play for 0.8 seconds.
            yield return new WaitForSeconds(0.8f);

            LKaboom.GetComponent<AnimatedSprite>().enabled = false;
            LKaboom.GetComponent<MeshRenderer>().enabled = true;
        


            GreenFlag = GameObject.Find("GreenFlag");
            LCannon   = GameObject.Find("LCannon");     
            LMount    = GameObject.Find("LMount");
            LPole     = GameObject.Find("LPole");
            LDestroyedBase = GameObject.Find("LDestroyedBase");
                   
            GreenFlag.SetActive(false);             
            LCannon.GetComponent<SpriteRenderer>().enabled = false;
            LMount.GetComponent<SpriteRenderer>().enabled = false;
            LPole.GetComponent<SpriteRenderer>().enabled = false;
            LDestroyedBase.GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);

            // A hit on the left cannon posts P2WINSLOL after a further 2 seconds, so the side that
            // is struck loses.
            NotificationCenter.DefaultCenter().PostNotification(this, "P2WINSLOL");
            

        }

        else if(other.gameObject.name == "RightCannon")
        {
            CBall.GetComponent<Renderer>().enabled = false;
            // CBall and rigidb are looked up again here before freezing, unlike the left branch,
            // which uses the cached ones.
            CBall = GameObject.Find("CBall");
            rigidb = CBall.GetComponent<Rigidbody>();
            rigidb.isKinematic = true;
            rigidb.Sleep();

            RightCannon = GameObject.Find("RightCannon");
            RightCannon.GetComponent<AudioSource>().Play();
            RKaboom = GameObject.Find("RKaboomanim");
            RKaboom.GetComponent<MeshRenderer>().enabled = true;
            RKaboom.GetComponent<AnimatedSprite>().enabled = true;

            yield return new WaitForSeconds(0.8f);

            RKaboom.GetComponent<AnimatedSprite>().enabled = false;
            RKaboom.GetComponent<MeshRenderer>().enabled = true;


            

            RedFlag = GameObject.Find("RedFlag"); 
            RCannon = GameObject.Find("RCannon");    
            RMount  = GameObject.Find("RMount");
            RPole   = GameObject.Find("RPole");
            RDestroyedBase = GameObject.Find("RDestroyedBase");
                        
            RedFlag.SetActive(false);           
            RCannon.GetComponent<SpriteRenderer>().enabled = false;
            RMount.GetComponent<SpriteRenderer>().enabled = false;
            RPole.GetComponent<SpriteRenderer>().enabled = false;
            RDestroyedBase.GetComponent<SpriteRenderer>().enabled = true;
            yield return new WaitForSeconds(2f);
            
            // A hit on the right cannon posts P1WINSLOL.
            NotificationCenter.DefaultCenter().PostNotification(this, "P1WINSLOL");
        }


    }


    // DEFORMA UN TERRENO CON RESPECTO A LA DISTANCIA DE CADA VÉRTICE
    // A LA POSICIÓN EN DONDE IMPACTA LA ESFERA
    public IEnumerator movePoints(GameObject other)
    {
        // Arrays are references, so the edits below change the Deformable's own verts array as
        // well as the local variable.
        Vector3[] otherVerts = other.GetComponent<Deformable>().verts;
        for (int i = 0; i < otherVerts.Length; i++)
        {
            // Distance runs from this object's position to each vertex converted to world space.
            float distance = Vector3.Distance(transform.position, other.transform.TransformPoint(otherVerts[i]));
            if (distance <= maxDistance)
            {
                // The drop grows as the vertex gets closer: at distance 2 it moves down 4 units
                // and at 0.5 down 16, which digs a crater in mesh-local y.
                otherVerts[i] += new Vector3(0f, -8.0f * (1/distance), 0f);
            }
        }
        // UpdateMesh writes the vertices to the MeshFilter and refreshes the MeshCollider, so
        // later shots hit the new shape.
        other.GetComponent<Deformable>().UpdateMesh(otherVerts);

        rigidb.isKinematic = true;
        rigidb.Sleep();
        ExpGround = GameObject.Find("ExpGroundanim");
        ExpGround.GetComponent<MeshRenderer>().enabled = true;
        ExpGround.GetComponent<AnimatedSprite>().enabled = true;
        // The explosion sprite is placed at the ball, shifted 0.7 along negative z.
        ExpGround.transform.position = CBall.transform.position + new Vector3(0f, 0f, -0.7f);
        CBall.GetComponent<Renderer>().enabled = false;
        // After one second the explosion is hidden again.
        yield return new WaitForSeconds(1f);
        ExpGround.GetComponent<AnimatedSprite>().enabled = false;
        ExpGround.GetComponent<MeshRenderer>().enabled = false;

        Turno turno = CBall.GetComponent<Turno>();
        // Only the flag is set here; TurnoActual is logged for tracing.
        turno.turnoCambio = true;
        Debug.Log("Turno:" + turno.TurnoActual);
        
    }
}
