using UnityEngine;

/// <summary>
/// On the camera: the world point under the pointer, at the camera's far distance, and the tap
/// (Mouse0, which a touch also gives).
/// </summary>
public class Taping : MonoBehaviour {

    public bool Sobre;
    public Vector3 MiPosicion;
    public Vector3 EnClickPosicion;
    public static bool MiTap;
    public static Vector3 MiClickPosicionStatic;

    void Start () {

    }

    void Update () {
        Sobre = Camera.main.pixelRect.Contains(Input.mousePosition);
        MiPosicion = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.farClipPlane));
        MiTap = Input.GetKey(KeyCode.Mouse0);
        // The click point is kept after release.
        if (MiTap) {
            EnClickPosicion = MiPosicion;
        }
        MiClickPosicionStatic = EnClickPosicion;
    }
}
