/*
 * Heals any Vida inside this trigger by the shared Curacion on every physics step. When a Nave
 * enters under matching world conditions, it moves mission 5 to 6 or mission 6 to 7 and plays a
 * dialogue taken from IrDialogoPorMision. With Recibe set, the array is taken from MiCurarPadre at
 * start.
 */
using UnityEngine;

public class Curar : MonoBehaviour {

    
    public Curar MiCurarPadre;
    public bool Recibe;
    /// <summary>
    /// Static, so every Curar heals at the same rate.
    /// </summary>
    public static float Curacion;
    public int[] IrDialogoPorMision;
    public int RecibirArray;

    // Use this for initialization
    void Start () {
        if (Recibe)
        {
            // Shares the parent's array object, so changes to either show in both.
            IrDialogoPorMision = MiCurarPadre.IrDialogoPorMision;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerStay(Collider col)
    {
        if (col.GetComponent<Vida>() != null)
        {
            col.GetComponent<Vida>().MiVida += Curacion;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if(MisionActiva.CualMisionStatic == 5 && MisionesEventos.MundoMasMision[1] == 4)
        {
            if(col.gameObject.GetComponent<Nave>() != null)
            {
                // Indexed by the current mission number, so the array needs at least 7 entries to
                // serve mission 6.
                RecibirArray = IrDialogoPorMision[MisionActiva.CualMisionStatic];
                MisionesEventos.SiguienteMision(6);
                DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirNuevo(RecibirArray);
            }
        }

        if (MisionActiva.CualMisionStatic == 6 && MisionesEventos.MundoMasMision[1] == 3)
        {
            if (col.gameObject.GetComponent<Nave>() != null)
            {
                RecibirArray = IrDialogoPorMision[MisionActiva.CualMisionStatic];
                MisionesEventos.SiguienteMision(7);
                DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirNuevo(RecibirArray);
            }
        }
    }
}
