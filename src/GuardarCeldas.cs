/*
 * Keeps a static handle to its own object and copies the static CantidadPlanicies and MisSpawns
 * into instance fields each frame. Because of ExecuteInEditMode, this also runs in the editor.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[ExecuteInEditMode]
public class GuardarCeldas : MonoBehaviour {
    public static int CantidadPlanicies;
    public int Planicies;
    public GameObject[] Celdas;
    public static GameObject MiGuardarCeldas;
    public static int MisSpawns;
    public int LosSpawns;

    void Start () {
        MiGuardarCeldas = gameObject;
    }


    void Update() {
        Planicies = CantidadPlanicies;
        MiGuardarCeldas = gameObject;
        LosSpawns = MisSpawns;
    }
}
