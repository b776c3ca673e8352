/*
 * Hands its destination and origin to the Teleport on whatever object its SpawnEstructuras has
 * spawned.
 */
using UnityEngine;

public class PortalComunicador : MonoBehaviour
{
    public GameObject Desde;
    public int DesdeDesdde;
    public int HaciaDonde;
    public SpawnEstructuras MiSpawner;
    public bool apagador;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (MiSpawner!=null)
        {
            if (MiSpawner.Spawneado!=null)
            {
                // apagador limits this to once per spawned object; it resets when Spawneado
                // becomes null, so the next spawn is configured too.
                if (!apagador)
                {
                    MiSpawner.Spawneado.GetComponent<Teleport>().ParaDonde = HaciaDonde;
                    MiSpawner.Spawneado.GetComponent<Teleport>().Desde = Desde;
                    apagador = true;
                }
            }else
            {
                apagador = false;
            }
        }
    }
}
