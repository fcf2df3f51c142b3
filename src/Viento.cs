/*
 * Picks a random horizontal wind force and shows it in the scene. The public cambiodireccion draws
 * an x value between -700 and 700, writes a km/h reading to two text meshes, then chooses which
 * flag sprites are visible, how loud the flag sound is, and which way both flags face. Each step
 * looks up its scene objects by name on every call, so those objects must exist and be active
 * whenever the wind changes.
 */
using UnityEngine;

public class Viento : MonoBehaviour
{
    public float randomNum;
    public Vector3 VectorViento;
    public GameObject RFlagHigh, RFlagMid, RFlagLow, RFlagNone, RedFlag,
     GFlagHigh, GFlagMid, GFlagLow, GFlagNone, GreenFlag, marcadorviento;
    
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Returns the new wind and also keeps it in VectorViento; the y and z parts are always zero,
    /// so only the sign and size of x matter downstream.
    /// </summary>
    public Vector3 cambiodireccion()
    {
        float r = Random.Range(-700f, 700f);
        VectorViento = new Vector3(r, 0, 0);  
        ActualizarMarcadorViento(r);
        actualizarbanderas(VectorViento);
        return VectorViento;
    }

    void ActualizarMarcadorViento(float randomNum){ //Actualiza el marcador de viento con la velocidad

        // The reading is the absolute value divided by 4 and truncated; for example, -350 gives
        // 87.5, shown as 87, and the largest possible reading is 175.
        int r = (int)Mathf.Abs(randomNum/4); //Convertir OutPut de Random a KM/H 300/4 = 75km/h;

        // The same field is reused for the shadow text, so after this method it refers to the
        // shadow object.
        marcadorviento = GameObject.Find("MarcadorViento");

        marcadorviento.GetComponent<TextMesh>().text = "wind speed is "+ r + " km/h"; // Usando la variable R, se actualiza el marcador

        marcadorviento = GameObject.Find("MarcadorViento Shadow");
        marcadorviento.GetComponent<TextMesh>().text = "wind speed is "+ r + " km/h"; // Usando la variable R, se actualiza el marcador
    }
    
    /// <summary>
    /// Both the flag sprites and the sound depend on the x component alone.
    /// </summary>
    void actualizarbanderas(Vector3 viento) // conecta el viento a la actualizacion de banderas para el uso del sonido
    {
        // These lookups replace any objects assigned in the Inspector; if a name is not found,
        // Find returns null and the GetComponent calls below throw.
        RFlagHigh = GameObject.Find("RFlagHigh");
        RFlagMid = GameObject.Find("RFlagMid");
        RFlagLow = GameObject.Find("RFlagLow");
        RFlagNone = GameObject.Find("RFlagNone");

        GFlagHigh = GameObject.Find("GFlagHigh");
        GFlagMid = GameObject.Find("GFlagMid");
        GFlagLow = GameObject.Find("GFlagLow");
        GFlagNone = GameObject.Find("GFlagNone");

        // Strength bands by absolute x: up to 50 shows no wind, above 50 up to 300 is low, above
        // 300 up to 600 is mid, above 600 is high. For example, -450 lands in mid.
        if (Mathf.Abs(viento.x) > 50) //Entre el [-50f y 50f] viento = 0
        {

            if (Mathf.Abs(viento.x) > 300) //si el viento es fuerte primero revisar sus limites
            {

                if (Mathf.Abs(viento.x) > 600) //si el viento es muy fuerte [> 600]  high
                {
                    RFlagHigh.GetComponent<Renderer>().enabled = true;
                    RFlagMid.GetComponent<Renderer>().enabled = false;
                    RFlagLow.GetComponent<Renderer>().enabled = false;
                    RFlagNone.GetComponent<SpriteRenderer>().enabled = false;

                    GFlagHigh.GetComponent<Renderer>().enabled = true;
                    GFlagMid.GetComponent<Renderer>().enabled = false;
                    GFlagLow.GetComponent<Renderer>().enabled = false;
                    GFlagNone.GetComponent<SpriteRenderer>().enabled = false;

                    
                    // Only RFlagHigh's AudioSource has its volume changed, in steps of 1.0, 0.66,
                    // 0.33 and 0 from strongest to calm.
                    RFlagHigh.GetComponent<AudioSource>().volume = 1.0f;
                }
                else //si el viento es fuerte [300 <-> 600]  mid
                {
                    RFlagHigh.GetComponent<Renderer>().enabled = false;
                    RFlagMid.GetComponent<Renderer>().enabled = true;
                    RFlagLow.GetComponent<Renderer>().enabled = false;
                    RFlagNone.GetComponent<SpriteRenderer>().enabled = false;

                    GFlagHigh.GetComponent<Renderer>().enabled = false;
                    GFlagMid.GetComponent<Renderer>().enabled = true;
                    GFlagLow.GetComponent<Renderer>().enabled = false;
                    GFlagNone.GetComponent<SpriteRenderer>().enabled = false;
                    
                    RFlagHigh.GetComponent<AudioSource>().volume = 0.66f;

                }
            }
            else //si el viento es debil entre el rango [50f <-> 300f]
            {
                RFlagHigh.GetComponent<Renderer>().enabled = false;
                RFlagMid.GetComponent<Renderer>().enabled = false;
                RFlagLow.GetComponent<Renderer>().enabled = true;
                RFlagNone.GetComponent<SpriteRenderer>().enabled = false;

                GFlagHigh.GetComponent<Renderer>().enabled = false;
                GFlagMid.GetComponent<Renderer>().enabled = false;
                GFlagLow.GetComponent<Renderer>().enabled = true;
                GFlagNone.GetComponent<SpriteRenderer>().enabled = false;
                
                RFlagHigh.GetComponent<AudioSource>().volume = 0.33f;

            }

        }
        else // el viento es nulo
        {
            RFlagHigh.GetComponent<Renderer>().enabled = false;
            RFlagMid.GetComponent<Renderer>().enabled = false;
            RFlagLow.GetComponent<Renderer>().enabled = false;
            RFlagNone.GetComponent<SpriteRenderer>().enabled = true;

            GFlagHigh.GetComponent<Renderer>().enabled = false;
            GFlagMid.GetComponent<Renderer>().enabled = false;
            GFlagLow.GetComponent<Renderer>().enabled = false;
            GFlagNone.GetComponent<SpriteRenderer>().enabled = true;
            
            RFlagHigh.GetComponent<AudioSource>().volume = 0f;

        }


        // Positive wind turns the red flag 180 degrees and leaves the green one unrotated; zero or
        // negative wind does the reverse, so exactly 0 goes to the else branch.
        if (viento.x > 0) //sentidos y rotaciones de banderas
        {
            RedFlag = GameObject.Find("RedFlag");
            RedFlag.transform.rotation = Quaternion.Euler(0, 180, 0);

            GreenFlag = GameObject.Find("GreenFlag");
            GreenFlag.transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else
        {
            RedFlag = GameObject.Find("RedFlag");
            RedFlag.transform.rotation = Quaternion.Euler(0, 0, 0);

            GreenFlag = GameObject.Find("GreenFlag");
            GreenFlag.transform.rotation = Quaternion.Euler(0, 180, 0);
        }

    }
}
