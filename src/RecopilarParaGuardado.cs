/*
 * Each frame, copies the player's life, the current and highest mission, the ship's position and
 * the dialogue line into statics.
 */
using UnityEngine;

/// <summary>
/// Gathers what SaveLoad.Save writes, every frame. PartidaVieja marks a game that was saved or loaded.
/// </summary>
public class RecopilarParaGuardado : MonoBehaviour {

    public static float VidaGuardar;
    public static int MisionActualGuardar;
    public static int MisionMaximaGuardar;
    public static Vector3 PosicionGuardar;
    public static int DialogoGuardar;
    public static bool PartidaVieja;

    void Start () {

    }

    void Update () {
        // With no player set, the last life read stays.
        if (PlayerStatico.Player1 != null) {
            VidaGuardar = PlayerStatico.Player1.GetComponent<Vida>().MiVida;
        }
        MisionActualGuardar = MisionActiva.CualMisionStatic;
        MisionMaximaGuardar = MisionActiva.MaximaMisionAlcanzada;
        PosicionGuardar = Nave.MiPosicion;
        // With no dialogue box set, the last line number read stays.
        if (DialogosySonidos.yo != null) {
            DialogoGuardar = DialogosySonidos.yo.GetComponent<DialogosySonidos>().cantidad;
        }
    }
}
