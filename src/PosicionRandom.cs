/*
 * Scatters this object once to a random local x and z within the shared static ranges, keeping its
 * height.
 */
using UnityEngine;

public class PosicionRandom : MonoBehaviour
{
    public float RX = 5000;
    public float RZ = 5000;
    void Start()
    {
        RX = PosicionRandomEstatico.RXEstatico;
        RZ = PosicionRandomEstatico.RZEstatico;
        transform.localPosition = new Vector3(Random.Range(-RX, RX), transform.localPosition.y, Random.Range(-RZ, RZ));
    }

    void Update()
    {
       
    }
}
