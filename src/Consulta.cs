/*
 * Counts this object in GuardarCeldas.CantidadPlanicies at start. On the first frame
 * GuardarCeldas.MiGuardarCeldas exists, it adds this object's position to the DataCelda of every
 * cell within 10000 units. Inicio keeps that step to one run.
 */
using UnityEngine;

public class Consulta : MonoBehaviour {

    public GuardarCeldas MiGuardarCeldas;

    public DataCelda MiData;

    public float Distancia;
    public bool Inicio;

    public int cargando;

	// Use this for initialization
	void Start () {
        GuardarCeldas.CantidadPlanicies ++;
	}
    
    void Iniciar()
    {
        MiGuardarCeldas = GuardarCeldas.MiGuardarCeldas.GetComponent<GuardarCeldas>();

        for (int i = 0; i < MiGuardarCeldas.Celdas.Length; i++)
        {
            Distancia = Funciones.SacaDistancia(MiGuardarCeldas.Celdas[i].transform.position, gameObject.transform.position);

            if (Distancia <= 10000f)
            {
                MiData = MiGuardarCeldas.Celdas[i].GetComponent<DataCelda>();
                // Monta writes to the cell's next slot, so a cell takes only as many positions as
                // its MisMontañas array holds.
                MiData.Monta(gameObject.transform.position);
            }
        }
    }

	// Update is called once per frame
	void Update () {
		if(GuardarCeldas.MiGuardarCeldas != null && !Inicio)
        {
            Iniciar();
            cargando ++;
            Inicio = true;
        }
	}
}
