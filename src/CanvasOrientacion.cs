/*
 * Shows one of the ship's static position or rotation values in a Text on this object, in edit
 * mode too. Each checked flag overwrites the text, so when several are set the last of Vx, Vy, Vz,
 * Qx, Qy, Qz wins.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CanvasOrientacion : MonoBehaviour {

    public bool Vx, Vy, Vz, Qx, Qy, Qz;

    public Text MiText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(MiText == null)
        {
            if (GetComponent<Text>() != null) { MiText = GetComponent<Text>(); }
        }

        Mostrar();
	}

    public void Mostrar()
    {
        if(MiText != null)
        {
            if (Vx) { MiText.text = "Vx: " + Nave.MiPosicion.x; }
            if (Vy) { MiText.text = "Vy: " + Nave.MiPosicion.y; }
            if (Vz) { MiText.text = "Vz: " + Nave.MiPosicion.z; }

            if (Qx) { MiText.text = "Qx: " + Nave.Qx; }
            if (Qy) { MiText.text = "Qy: " + Nave.Qy; }
            if (Qz) { MiText.text = "Qz: " + Nave.Qz; }
        }
    }
}
