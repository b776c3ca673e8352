/*
 * Copies its inspector ranges into statics every frame, in edit mode too, for PosicionRandom to
 * read on Start.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PosicionRandomEstatico : MonoBehaviour
{
    public float RxArbolPosicion;
    public float RzArbolPosicion;
    public static float RXEstatico;
    public static float RZEstatico;
    void Start()
    {
        
    }

    void Update()
    {
        RXEstatico = RxArbolPosicion;
        RZEstatico = RzArbolPosicion;
    }
}
