/*
 * Drops the body in rb downward at start and, on collision, freezes it and moves RightCannon onto
 * it. Start stores the starting position and rotation and sets a downward speed of 100. The
 * collision handler makes the body kinematic with drag 30, restores its rotation and disables this
 * object's BoxCollider, so later contacts do not reach the handler. RightCannon is non-kinematic
 * for one second and then locked.
 */
using UnityEngine;
using System.Collections;

public class InicializarCannonR : MonoBehaviour {

    public Rigidbody rb;
    public Transform tf;
    Quaternion originalrotation;
    Vector3 originalposition;
    int i;
    public GameObject RightCannon;

	// Use this for initialization
	void Start () {
        RightCannon = GameObject.Find("RightCannon");
        originalposition = rb.position;
        originalrotation = tf.rotation;
        rb.velocity = new Vector3(0f, -100f, 0f);
        Debug.Log("La velocidad es " + rb.velocity);
	}

	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator OnCollisionEnter(Collision collision){

        // A hit on Bottom first resets the body to its start; the code below still runs for that
        // same collision.
        if (collision.gameObject.name == "Bottom"){

            rb.position = originalposition;
            rb.velocity = new Vector3(0f, -100f, 0f);
            Debug.Log("La velocidad 2 es " + rb.velocity);
            rb.drag = 0;
            rb.angularDrag = 0;
        }
        rb.isKinematic = true;
        tf.rotation = originalrotation;
        rb.velocity = Vector3.zero;
        rb.angularVelocity = Vector3.zero;
        rb.drag = 30;
        rb.angularDrag = 30f;
        rb.Sleep();
        RightCannon.GetComponent<Rigidbody>().isKinematic = false;
        RightCannon.transform.position = tf.position;
        GetComponent<BoxCollider>().enabled = false;
        // RightCannon is only locked again after this wait.
        yield return new WaitForSeconds(1f);
        RightCannon.GetComponent<Rigidbody>().isKinematic = true;
    }
}
