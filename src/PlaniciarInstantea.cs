/*
 * When RecargarPlanicies is set, fills MisPlani with one randomly chosen plain prefab per
 * DataCelda.Cantidad slot.
 */
using UnityEngine;

public class PlaniciarInstantea : MonoBehaviour
{
    public bool RecargarPlanicies;
    public DataCelda MiData;
    public GameObject[] MisPlani;
    public int MiRandom;
    // Start is called before the first frame update
    void Start()
    {
        
        if (RecargarPlanicies)
        {
            MiData = GetComponent<DataCelda>();
            MisPlani = new GameObject[MiData.Cantidad];
            for (int i=0; i<MisPlani.Length;i++)
            {
                // Integer Random.Range excludes the upper bound, so this picks Planicie1 to
                // Planicie5.
                MiRandom = Random.Range(1, 6);
                MisPlani[i] = (GameObject)Resources.Load("PREFABs/" + "Planicie"+ MiRandom, typeof(GameObject));
            }
                
        }
    }
    void Update()
    {

    }

}
