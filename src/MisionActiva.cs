/*
 * Holds the current and highest reached mission as static values and mirrors them into instance
 * fields for display. It also starts missions and dialogues on request.
 */
using UnityEngine;

[System.Serializable]
public class MisionActiva : MonoBehaviour {

    //Mision Actual
    public static int CualMisionStatic;
    public int CualMision;

    public static int MaximaMisionAlcanzada;
    public static bool OrdenMaxima;
    public int VerMaximaMision;

    public static bool CargarMision;
    public static int CargarMisionActual;
    public static int CargarMisionMaxima;


    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // When a saved game is loaded, the stored mission values are copied in once; CargarMision
        // then clears itself.
        if(RecopilarParaGuardado.PartidaVieja==true && CargarMision==true)
        {
            CualMisionStatic = CargarMisionActual;
            MaximaMisionAlcanzada = CargarMisionMaxima;
            CargarMision = false;
        }

        
        VerMaximaMision = MaximaMisionAlcanzada;

        // The maximum rises only when OrdenMaxima is set, and the flag clears after use. With max
        // 3 and current 4 the max becomes 4; a later current of 5 without the flag leaves it at 4.
        if(MaximaMisionAlcanzada< CualMisionStatic && OrdenMaxima==true)
        {
            MaximaMisionAlcanzada = CualMisionStatic;
            OrdenMaxima = false;
        }

        CualMision = CualMisionStatic;
		
	}

    public static void EnviarmeLaMision(int Mision)
    {
        if(GameObject.FindGameObjectWithTag("Mision")!=null)
        {
            // Destroys one object tagged Mision. Destruction takes effect after the current update
            // loop, so that object still exists while SiguienteMision runs.
            Destroy(GameObject.FindGameObjectWithTag("Mision"), 0);
        }

        MisionesEventos.SiguienteMision(Mision);
    }
    public static void EnviarmeLaDialogo(int Dialogo)
    {
        DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirEste(Dialogo);
    }
}
