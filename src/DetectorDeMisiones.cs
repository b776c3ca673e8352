/*
 * Draws a LineRenderer from this object to an object tagged "Mision" and shows a LensFlare while
 * that target exists. When both MundoMasMision entries match, it looks for a target every 121
 * frames until it finds one. During mission 7 the line and flare are left as they are.
 */
using UnityEngine;

public class DetectorDeMisiones : MonoBehaviour {

   
    public LineRenderer MiLine;
    public LensFlare MiLens;

    public GameObject ObjetoMision;

    public int Cool;

    public Vector3[] MisLines;

    // Use this for initialization
    void Start () {
        // Two points: the start here and the end at the target.
        MisLines = new Vector3[2];
    }
	
	// Update is called once per frame
	void Update () {
        Iniciar();

        if (MisionesEventos.MundoMasMision[0] == MisionesEventos.MundoMasMision[1])
        {
            Cool ++;
            // Cool keeps rising while a target is held, so a lost target is searched for again on
            // the next frame.
            if(ObjetoMision == null && Cool > 120)
            {
                CargaObjetoMision();
                Cool = 0;
            }
        }

        ActivarLensYLine();
        LineParaMision();
    }

    public void Iniciar()
    {
        if(MiLine == null) { if(GetComponent<LineRenderer>() != null) { MiLine = GetComponent<LineRenderer>(); } }
        if(MiLens == null) { if(GetComponent<LensFlare>() != null) { MiLens = GetComponent<LensFlare>(); } }


    }

    public void CargaObjetoMision()
    {
        // The search waits until both components have been found.
        if(MiLine != null && MiLens != null && GameObject.FindGameObjectWithTag("Mision") != null)
        {
            ObjetoMision = GameObject.FindGameObjectWithTag("Mision");
        }
    }

    public void ActivarLensYLine()
    {
        if (MisionActiva.CualMisionStatic != 7) { 
        if (ObjetoMision != null) { MiLens.enabled = true; MiLine.enabled = true; }
        else { MiLens.enabled = false; MiLine.enabled = false; }
        }
    }

    public void LineParaMision()
    {
        if(ObjetoMision != null)
        {
            MisLines[0] = transform.position;
            MisLines[1] = ObjetoMision.transform.position;

            if (MisionActiva.CualMisionStatic != 7) { MiLine.SetPositions(MisLines); }
        }
    }
}
