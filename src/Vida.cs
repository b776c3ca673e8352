using UnityEngine;

/// <summary>
/// Life of the player and of every bot; Ataque is the damage its owner deals.
/// </summary>
public class Vida : MonoBehaviour {

    public float MiVida;
    public float MiVidaCp;
    public float Ataque;
    public static float VidaParaCargar;
    public static bool CargaVida;

    void Start () {
        // The full life, for the life bars.
        MiVidaCp = MiVida;
    }

    void Update () {
        // A loaded save sets the player's life once, then the flag is cleared.
        if (RecopilarParaGuardado.PartidaVieja && CargaVida && gameObject == PlayerStatico.Player1) {
            MiVida = VidaParaCargar;
            CargaVida = false;
        }

        if (MiVida <= 0) {
            Destroy(gameObject);
        }
    }
}
