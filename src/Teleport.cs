using UnityEngine;

/// <summary>
/// On a portal: the ship entering it leaves the world Desde for Resources "PREFABs/Mundo" + ParaDonde.
/// PortalComunicador hands both over.
/// </summary>
public class Teleport : MonoBehaviour {

    public int ParaDonde;
    public GameObject Desde;

    void Start () {

    }

    void OnTriggerEnter (Collider col) {
        if (col.gameObject.GetComponent<Nave>() != null) {
            Destroy(Desde);
            Instantiate((GameObject)Resources.Load("PREFABs/Mundo" + ParaDonde, typeof(GameObject)));
        }
    }
}
