/*
 * Each physics step pushes the Rigidbody found in Update along its local z by a random force in
 * [0, Maxi]. It first zeroes the velocity carried over from earlier steps, so each step's motion
 * comes only from that step's push.
 */
using UnityEngine;

public class IAFORCE : MonoBehaviour
{
    public Rigidbody rb;
    public float Maxi=1000;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (rb == null && this.GetComponent<Rigidbody>() != null)
        {
            rb = this.GetComponent<Rigidbody>();
        }
	}
    private void FixedUpdate()
    {
        if(rb!=null)
        {
            rb.AddRelativeForce(0, 0, Random.Range(0f, Maxi));
            rb.velocity = rb.velocity.normalized * 0;
        }
    }
}
