using UnityEngine;

[ExecuteInEditMode]
public class DataCelda : MonoBehaviour {

    public int Cantidad;

    public Vector3 [] MisMontañas;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Appends one position; MisMontañas must be preallocated, or this overflows once full.
    /// </summary>
    public void Monta (Vector3 MontaPosicion)
    {
        MisMontañas[Cantidad] = MontaPosicion;
        Cantidad ++;
    }
}
