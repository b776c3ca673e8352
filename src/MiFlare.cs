/*
 * Sets the lens flare's brightness every frame. Without Progresivo it is a fresh random value in
 * [lim, limax]; with Progresivo it is a random walk clamped to that range.
 */
using UnityEngine;

public class MiFlare : MonoBehaviour {

    public LensFlare ff;
    public bool Progresivo;
    public float lim;
    public float limax;
    public float ProgMax;
    public float ProgMini;
    public float mitrans;


    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {


        if(ff==null && this.GetComponent<LensFlare>() != null)
        {
            ff = this.GetComponent<LensFlare>();
        }
        if(Progresivo==true)
        {
            ff.brightness = (Transitar(ProgMini, ProgMax, lim, limax));
        }
        else if(Progresivo==false)
        {
            ff.brightness = (Titilar(lim, limax));
        }


	}


    public float Titilar(float Mini, float Maxi)
    {
        return Random.Range(Mini, Maxi);
    }

    public float Transitar(float Mini,float Maxi,float limin,float limmax)
    {
        // Each frame adds a random step in [Mini, Maxi], which may be negative. From 1.0, with
        // steps in [-0.1, 0.2] and limits [0.5, 1.2], a step of 0.15 gives 1.15, and a further 0.1
        // is clamped to 1.2.
        mitrans += Random.Range(Mini, Maxi);
        if (mitrans >= limmax)
        {
            mitrans = (limmax);
        }
        if (mitrans <= limin)
        {
            mitrans = (limin);
        }

        return mitrans;
    }
}
