using UnityEngine;

/// <summary>
/// Places a structure (a portal) as its child, and again whenever it is gone.
/// </summary>
public class SpawnEstructuras : MonoBehaviour {

    public GameObject MiSpawn;
    public GameObject Spawneado;

    void Start () {

    }

    void Update () {
        if (Spawneado == null) {
            Spawneado = Instantiate(MiSpawn, transform.position, transform.rotation);
            Spawneado.transform.parent = transform;
        }
    }
}
