using UnityEngine;

public class MiPapi : MonoBehaviour {

    public GameObject MiPa;
    public int Contador;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // After the parent reference is gone the object lingers 2001 frames before it is
        // destroyed, so the delay depends on frame rate.
        if (MiPa==null)
        {
            Contador += 1;
            if (Contador > 2000)
            {
                Destroy(this.gameObject, 0 * Time.deltaTime);
            }
        }
        


	}
}
