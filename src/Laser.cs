/*
 * Shows a line from this object to a target while a shot is active. With EnImpacto the beam
 * follows CamaraRayCast.SoltarRayo and ends at PosicionRayoLaser. Otherwise it follows
 * Taping.MiTap, ends at the tap point and also toggles MiLensFlare. In both modes the shared
 * SoltarRayo flag is cleared after 16 frames.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

    public LineRenderer MiLine;
    public LensFlare MiLensFlare;

    public int cool;
    public bool Soltar;
    public Vector3 PosicionPublica;

    public bool EnImpacto;

    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (MiLine==null && this.GetComponent<LineRenderer>() != null)
        {
            MiLine = this.GetComponent<LineRenderer>();
        }

        if(MiLine!=null)
        {
            if (EnImpacto)
            {
                Soltar = CamaraRayCast.SoltarRayo;
                if (CamaraRayCast.SoltarRayo)
                {


                    MiLine.SetPosition(0, this.transform.position);
                    MiLine.SetPosition(1, CamaraRayCast.PosicionRayoLaser);

                    PosicionPublica = CamaraRayCast.PosicionRayoLaser;

                    MiLine.enabled = true;

                    cool += 1;
                    // cool counts the frames the beam has been shown; clearing SoltarRayo after 16
                    // frames hides the impact beam on the next frame, and cool resets whenever the
                    // beam is off.
                    if (cool > 15)
                    {
                        CamaraRayCast.SoltarRayo = false;
                        cool = 0;

                    }

                }
                else
                {
                    MiLine.enabled = false;
                    cool = 0;
                }
            }
            else if(!EnImpacto)
            {
                Soltar = CamaraRayCast.SoltarRayo;
                if (Taping.MiTap)
                {


                    MiLine.SetPosition(0, this.transform.position);
                    MiLine.SetPosition(1, Taping.MiClickPosicionStatic);

                    PosicionPublica = CamaraRayCast.PosicionRayoLaser;

                    MiLine.enabled = true;
                    // MiLensFlare must be assigned for this mode; unlike MiLine, it is not looked
                    // up.
                    MiLensFlare.enabled = true;
                    cool += 1;
                    if (cool > 15)
                    {
                        // Here visibility follows Taping.MiTap, so clearing SoltarRayo does not
                        // hide this beam.
                        CamaraRayCast.SoltarRayo = false;
                        cool = 0;

                    }

                }
                else
                {
                    MiLine.enabled = false;
                    MiLensFlare.enabled = false;
                    cool = 0;
                }
            }
        }
    }
}
