using UnityEngine;

public class AlaLinea : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Registers this object with ListaParaLine once, at start.
        ListaParaLine.PosicionExtra(gameObject);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
