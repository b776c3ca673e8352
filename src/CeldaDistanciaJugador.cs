/*
 * Loads and unloads the instances listed by the DataCelda and PlaniciarInstantea on this object
 * according to player distance. Within limiteDistancia it rescans every 61 frames, instantiating
 * each missing entry whose stored position is near the player and destroying far ones. Beyond it,
 * it destroys one tracked instance per frame. Each creation and destruction adjusts
 * GuardarCeldas.MisSpawns.
 */
using UnityEngine;

public class CeldaDistanciaJugador : MonoBehaviour {

    public GameObject MiMundo;
    public DataCelda MiData;
    public PlaniciarInstantea MiInstantea;
    public float DistanciaDelPlayer;
    public float limiteDistancia = 10000f;
    public float distanciaInstanteo;
    public float limiteDistanciaInstanteo = 10000f;
    /// <summary>
    /// One slot per MisPlani prefab, indexed the same as MisMontañas and MisPlani.
    /// </summary>
    public GameObject[] Instanteados;
    public int cantidadM;
    public int Cool;

	// Use this for initialization
	void Start () {
        MiMundo = GetComponentInParent<MundoPortales>().gameObject;
        MiData = GetComponent<DataCelda>();
        MiInstantea = GetComponent<PlaniciarInstantea>();
        // SacarMontas indexes this array by MisMontañas, so MisMontañas needs no more entries than
        // MisPlani.
        Instanteados = new GameObject[MiInstantea.MisPlani.Length];
    }
	
	// Update is called once per frame
	void Update () {
        if (MiData == null) { if (GetComponent<DataCelda>() != null) { MiData = GetComponent<DataCelda>(); } }
        if (MiInstantea == null) { if (GetComponent<PlaniciarInstantea>() != null) { MiInstantea = GetComponent<PlaniciarInstantea>(); } }


        if (MiData != null && MiInstantea != null && PlayerStatico.Player1 != null)
        {
            DistanciaDelPlayer = Funciones.SacaDistancia(PlayerStatico.Player1.transform.position, transform.position);
            if (DistanciaDelPlayer <= limiteDistancia)
            {
                // Resets the unload sweep, so it starts from slot 0 each time the player leaves.
                cantidadM=0;
                Cool++;
                if (Cool > 60)
                {
                    SacarMontas();
                    Cool = 0;
                }
            }
            else
            {
                // Out of range one slot is cleared per frame, so 4 slots take 4 frames; after
                // cantidadM reaches the length nothing runs until the player comes back.
                if (cantidadM < Instanteados.Length)
                {
                    if (Instanteados[cantidadM] != null)
                    {
                        Destroy(Instanteados[cantidadM]);
                        GuardarCeldas.MisSpawns --;
                    }
                    cantidadM ++;
                }
            }
        }

	}

    public void SacarMontas()
    {
        for (int i = 0; i < MiData.MisMontañas.Length; i++)
        {
            // Measures from the stored position, not from a live instance.
            distanciaInstanteo = Funciones.SacaDistancia(MiData.MisMontañas[i], PlayerStatico.Player1.transform.position);

            // An empty slot in range is filled, and a live one out of range is destroyed.
            if (distanciaInstanteo <= limiteDistanciaInstanteo)
            {
                if (Instanteados[i] == null)
                {
                    Instanteados[i] = Instantiate(MiInstantea.MisPlani[i], MiData.MisMontañas[i], MiInstantea.MisPlani[i].transform.rotation);
                    // Keeps GuardarCeldas.MisSpawns counting live instances.
                    GuardarCeldas.MisSpawns ++;

                    // Parents to the enclosing MundoPortales object found in Start.
                    Instanteados[i].transform.parent = MiMundo.transform;
                }
            }
            else
            {
                if (Instanteados[i] != null)
                {
                    Destroy(Instanteados[i]);
                    GuardarCeldas.MisSpawns --;
                }
            }
        }
    }
}
