/*
 * Drives a UI image's fill as a health bar each frame. It uses the player's Vida or, with
 * ParaEnemigo, the Vida of the object in CamaraRayCast.LeDiGo. The enemy bar is hidden while there
 * is no such object.
 */
using UnityEngine;
using UnityEngine.UI;


public class MiTama : MonoBehaviour {

    public Image MiImage;
    public Vida EnemyVida, PlayerVida;
    public GameObject DiferencialGo;

    public bool ParaEnemigo;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(MiImage==null && this.GetComponent<Image>()!=null)
        {
            MiImage = this.GetComponent<Image>();
        }

        if (PlayerVida == null)
        {
            if (PlayerStatico.Player1 != null)
            {
                PlayerVida = PlayerStatico.Player1.GetComponent<Vida>();
            }
        }

        // Both modes, the enemy bar included, wait until the player's Vida has been found.
        if (PlayerVida != null)
        {
            if (!ParaEnemigo)
            {
                MiImage.fillAmount = (PlayerVida.MiVida / PlayerVida.MiVidaCp);
            }
            else if (ParaEnemigo)
            {
                if (CamaraRayCast.LeDiGo != null)
                {
                    // DiferencialGo caches the last target, so Vida is looked up only when the
                    // target changes.
                    if(CamaraRayCast.LeDiGo!= DiferencialGo)
                    {
                        EnemyVida = CamaraRayCast.LeDiGo.GetComponent<Vida>();
                        DiferencialGo = CamaraRayCast.LeDiGo;
                    }
                    MiImage.enabled = true;
                    // A target without Vida leaves the bar shown with its previous fill.
                    if (EnemyVida != null)
                    {
                        MiImage.fillAmount = (EnemyVida.MiVida / EnemyVida.MiVidaCp);
                    }
                    
                }
                else
                {
                    MiImage.enabled = false;
                }
            }
        }
	}
}
