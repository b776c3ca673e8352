/*
 * Keeps one static position list shared by every instance and draws it as a closed loop each
 * LateUpdate. PosicionExtra grows the list and refills it from tagged objects, RecargaLines
 * overwrites one slot per call, and LimpiarLines empties it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ListaParaLine : MonoBehaviour
{

    public static Vector3[] MisPosiciones;
    public static GameObject[] MisGo;
    public static int Cantidad;

    public Vector3[] verPos;

    /// <summary>
    /// Static: the first instance with a LineRenderer claims it, and LimpiarLines needs it set.
    /// </summary>
    public static LineRenderer MiLine;

    public static int Recarga;

    // Use this for initialization
    void Start()
    {

    }

    void LateUpdate()
    {
        if (MiLine == null && this.GetComponent<LineRenderer>() != null)
        {
            MiLine = this.GetComponent<LineRenderer>();
        }

        if (MisPosiciones == null) { MisPosiciones = new Vector3[Cantidad]; }
        // verPos refers to the same array, which exposes it in the inspector.
        verPos = MisPosiciones;
        MiLine.loop = (true);

        MiLine.positionCount = Cantidad;
        MiLine.SetPositions(verPos);
    }

    public static void PosicionExtra(GameObject MiObj)
    {
        if (MiObj.tag == MiObj.tag)
        {
            Cantidad += 1;
            MisPosiciones = new Vector3[Cantidad];

            MisGo = new GameObject[Cantidad];

            MisGo = GameObject.FindGameObjectsWithTag(MiObj.tag);

            // Needs at least Cantidad objects with that tag; the slots follow the order
            // FindGameObjectsWithTag returns.
            for (int i = 0; i < MisPosiciones.Length; i++)
            {
                MisPosiciones[i] = MisGo[i].transform.position;
            }
        }

    }

    public static void LimpiarLines()
    {
        Cantidad = 0; 
        MisPosiciones = new Vector3[Cantidad];
        MisGo = new GameObject[Cantidad];
        MiLine.positionCount = Cantidad;
    }

    public static void RecargaLines(GameObject obj)
    {
        // Writes one position per call in a ring, going back to the first after the last.
        if(Recarga< MisPosiciones.Length)
        {
            MisPosiciones[Recarga] = obj.transform.position;
            Recarga += 1;
            // With three positions, successive calls write slots 0, 1, 2 and then 0 again.
            if (Recarga == MisPosiciones.Length) { Recarga = 0; }
        }
        else
        {
            // An index left past a shrunk array is reset here, and this call writes nothing.
            Recarga = 0;
        }
    }

}
