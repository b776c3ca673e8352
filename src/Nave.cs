/*
 * Flies the player's ship and keeps its state in static fields other code can read. Start loads
 * saved data once per run; Update plays a one-time dialogue, autosaves on a frame counter, applies
 * a pending saved position by swapping in the saved world, then turns the ship from tilt, mouse or
 * two-finger touch and changes Speed from the keyboard. FixedUpdate pushes the Rigidbody forward
 * by Speed, then zeroes its velocity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

[System.Serializable]
public class Nave : MonoBehaviour
{
    //Variables Touch
    public static Rigidbody rb;
    public static Vector3 MiPosicion;
    public static Quaternion MiRotacion;
    public static float Qx;
    public static float Qy;
    public static float Qz;
    public bool ParaCelular;
    public static bool ParaCelularStatico;
    //Variables PC
    public static float Speed;
   
    public static bool DetonarCargarPos;
    public static float CargarVx;
    public static float CargarVy;
    public static float CargarVz;
    public int CoolSave;
    public static GameObject MundoCargado;
    public static int MundoNumeralCargado;
    /// <summary>
    /// Static, so SaveLoad.Load runs only for the first ship that starts in this run, not again
    /// after a scene reload.
    /// </summary>
    public static bool PrimeraCarga;
    public bool unavez;
    // Start is called before the first frame update
    void Start()
    {
        if (!PrimeraCarga)
        {
            SaveLoad.Load();
            PrimeraCarga = true;
        }
        ParaCelularStatico = ParaCelular;
    }

    // Update is called once per frame
    void Update()
    {
        if (!unavez)
        {


            // Fires once per ship instance, on the first frame cantidad equals exactly 11.
            if (DialogosySonidos.yo.GetComponent<DialogosySonidos>().cantidad == 11)
            {
                DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirEste(163);
                unavez = true;
            }
        }
        ParaCelularStatico = ParaCelular;
       CoolSave++;
        // Saves on the frame CoolSave reaches 151, so the interval depends on frame rate.
        if (CoolSave>150)
        {
            SaveLoad.Save();
            CoolSave = 0;
        }
        // Runs once per pending load: moves the ship to the saved coordinates, destroys the object
        // tagged Mundo and instantiates the saved world, e.g. MundoNumeralCargado 3 loads
        // PREFABs/Mundo3.
        if (RecopilarParaGuardado.PartidaVieja && DetonarCargarPos)
        {
            transform.position = new Vector3(CargarVx, CargarVy, CargarVz);
            Destroy(GameObject.FindGameObjectWithTag("Mundo"),0f);
            MundoCargado = Instantiate((GameObject)Resources.Load("PREFABs/Mundo"+MundoNumeralCargado,typeof(GameObject)));
            DetonarCargarPos = false;
        }
        if (ParaCelular)
        {
            Qx = Input.acceleration.z;
            Qz = Input.acceleration.x;
          
            transform.Rotate(-Qx * 4, 0, -Qz * 4);
            MiPosicion = transform.position;
            MiRotacion = transform.rotation;
        }
        else if (!ParaCelular)
        {
            if (!Input.touchSupported)
            {
                if (Input.GetKey(KeyCode.Mouse0))
                {
                    // Position over screen size minus 0.5 gives -0.5 to 0.5; the top-right corner
                    // gives Qx = Qz = 0.5, rotating (-2, 2, 0) degrees per frame.
                    Qz = Input.mousePosition.x / Camera.main.pixelRect.width;
                    Qx = Input.mousePosition.y / Camera.main.pixelRect.height;
                    Qz -= 0.5f;
                    Qx -= 0.5f;
                }
                else
                {
                    Qx = 0;
                    Qz = 0;
                }
            }
            else 
            {
                if (Input.touches.Length >= 2)
                {
                    Qz = Input.mousePosition.x / Camera.main.pixelRect.width;
                    Qx = Input.mousePosition.y / Camera.main.pixelRect.height;
                    Qz -= 0.5f;
                    Qx -= 0.5f;
                }
                else 
                {
                    Qz = 0;
                    Qx = 0;
                }
              }
            transform.Rotate(-Qx * 4, Qz * 4, 0);
            MiPosicion = transform.position;
            MiRotacion = transform.rotation;
            // W wins over S and S over Space; Speed has no limit and goes negative with S.
            if (Input.GetKey(KeyCode.W))
            {
                Speed += 50f;
            }
            else if (Input.GetKey(KeyCode.S))
            {
                Speed -= 50f;
            }
            else if (Input.GetKey(KeyCode.Space))
            {
                Speed *= 0.95f;
            }
        }
    }
    private void FixedUpdate()
    {
        if ((rb == null)&& (GetComponent<Rigidbody>() != null))
        {
            rb = GetComponent<Rigidbody>();
        }
        if (ParaCelular)
        {
            Acelerar(Speed);
        }
        else if (!ParaCelular)
        {
            rb.AddRelativeForce(0f, 0f, Speed);
        }
        // No momentum carries over; each step's movement comes only from that step's force.
        rb.velocity = rb.velocity.normalized * 0f;
    }
    public static void Acelerar(float MiSpeed)
    {
        if (ParaCelularStatico)
        {
            rb.AddRelativeForce(0f, 0f, Speed);
        
        }
    }
    
}
