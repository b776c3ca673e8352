/*
 * Casts lines from this object to points held by a Taping component on the same object. While
 * hovering it records the hit object. On a tap it subtracts the player's Vida.Ataque from the
 * target's Vida and publishes the hit point and target through statics. Without RayoConstante a
 * tap deals damage once until it is released; with it, damage repeats every frame the tap lasts.
 * Runs in edit mode as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CamaraRayCast : MonoBehaviour
{
    public GameObject SobreGet;
    public GameObject TapGet;
    public Taping MiTap;
    public RaycastHit SobreHit, TapHit;
    /// <summary>
    /// Offset added to both ends of the hover debug lines.
    /// </summary>
    public Vector3 NegSobreHit;

    public LayerMask MiLayerMask;
    public int MiLayerInt;

    /// <summary>
    /// Mirror the latest hovered and tapped objects for other scripts.
    /// </summary>
    public static GameObject SobreGetStatic, TapGetStatic;

    public GameObject MiDamageText;

    public static Vector3 PosicionRayoLaser;
    /// <summary>
    /// Carries the hit point in PosicionRayoLaser to other code; this class only ever sets it true.
    /// </summary>
    public static bool SoltarRayo;
    /// <summary>
    /// 1 means the next tap hit may deal damage; it is set to 0 after a hit and back to 1 when the
    /// tap ends.
    /// </summary>
    public int UnaSola;
    /// <summary>
    /// The object most recently damaged.
    /// </summary>
    public static GameObject LeDiGo;
    public Vida Mivida;

    public bool RayoConstante;

	void Start ()
    {
        
	}//Void Start -----------------------------------------------------------
	
	void Update ()
    {
        MiLayerInt = MiLayerMask.value;

        // The player's Vida supplies Ataque; it is fetched lazily because the player may appear
        // after this object.
        if(Mivida == null && PlayerStatico.Player1 != null && PlayerStatico.Player1.GetComponent<Vida>() != null) { Mivida = PlayerStatico.Player1.GetComponent<Vida>(); }

        if (MiTap == null) { if(GetComponent<Taping>() != null) { MiTap = GetComponent<Taping>(); } }

        if(MiTap != null)
        {
            if (MiTap.Sobre)
            {
                // Only colliders on MiLayerMask layers are hit.
                if (Physics.Linecast(transform.position, MiTap.MiPosicion, out SobreHit, MiLayerMask.value))
                {
                    SobreGet = SobreHit.collider.gameObject;
                    SobreGetStatic = SobreHit.collider.gameObject;
                    Debug.DrawLine(transform.position + NegSobreHit, MiTap.EnClickPosicion + NegSobreHit, Color.magenta);
                }
                Debug.DrawLine(transform.position + NegSobreHit, MiTap.EnClickPosicion + NegSobreHit, Color.yellow);
            }//Sobre ---------------------------------------------------

            // Reads the static tap flag on Taping, not the MiTap instance field.
            if (Taping.MiTap)
            {
                if (Physics.Linecast(transform.position, MiTap.EnClickPosicion, out TapHit, MiLayerMask.value))
                {
                    if (!RayoConstante)
                    {
                        if (UnaSola == 1) 
                        {
                            // Damages the Vida on the hit collider, or else the nearest Vida among
                            // its parents.
                            if (TapHit.collider.gameObject.GetComponent<Vida>() != null)
                            {
                                LeDiGo = TapHit.collider.gameObject;
                                TapHit.collider.gameObject.GetComponent<Vida>().MiVida -= Mivida.Ataque;
                            }
                            else if (TapHit.collider.gameObject.GetComponentInParent<Vida>() != null)
                            {
                                LeDiGo = TapHit.collider.gameObject.GetComponentInParent<Vida>().gameObject;
                                TapHit.collider.gameObject.GetComponentInParent<Vida>().MiVida -= Mivida.Ataque;
                            }
                            PosicionRayoLaser = TapHit.point;
                            SoltarRayo = true;
                            UnaSola = 0;
                        }

                        TapGet = TapHit.collider.gameObject;
                        TapGetStatic = TapHit.collider.gameObject;
                        Debug.DrawLine(transform.position, MiTap.EnClickPosicion, Color.red);
                    }
                    else if (RayoConstante)
                    {
                        if (TapHit.collider.gameObject.GetComponent<Vida>() != null)
                        {
                            LeDiGo = TapHit.collider.gameObject;
                            TapHit.collider.gameObject.GetComponent<Vida>().MiVida -= Mivida.Ataque;
                        }
                        else if (TapHit.collider.gameObject.GetComponent<MiPapi>() != null)
                        {
                            LeDiGo = TapHit.collider.gameObject.GetComponent<MiPapi>().MiPa;
                            TapHit.collider.gameObject.GetComponent<MiPapi>().MiPa.GetComponent<Vida>().MiVida -= Mivida.Ataque;
                        }
                        PosicionRayoLaser = TapHit.point;
                        SoltarRayo = true;
                        UnaSola = 0;
                    }
                }
                Debug.DrawLine(transform.position, MiTap.EnClickPosicion, Color.green);
            }//Tap-------------------------------------------------------
            else if (!Taping.MiTap) { UnaSola = 1; }
        }//Sin Sobre ni Tap
    }//Void Update -----------------------------------------------------------

    
}//Class -----------------------------------------------------------
