/*
 * On any collision, reverses Nave.Speed at a tenth of its size, so 50 becomes -5.
 */
using UnityEngine;

public class EnColision : MonoBehaviour {

	void Start () {
	
	}

    void OnCollisionEnter() {
        Nave.Speed = -Nave.Speed * 0.1f;
    }
}
