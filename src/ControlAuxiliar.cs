/*
 * Keeps the player Nave's ParaCelular flag the opposite of this Toggle every frame, and fetches
 * the Nave and Toggle later if they are missing at start.
 */
using UnityEngine;

using UnityEngine.UI;

public class ControlAuxiliar : MonoBehaviour {

    public Toggle MiToggle;
    public Nave MiNave;

	// Use this for initialization
	void Start () {
        MiToggle = GetComponent<Toggle>();
        if (MiNave == null && PlayerStatico.Player1 != null) { MiNave = PlayerStatico.Player1.GetComponent<Nave>(); }
	}
	
	// Update is called once per frame
	void Update () {
        if (MiNave == null && PlayerStatico.Player1 != null) { MiNave = PlayerStatico.Player1.GetComponent<Nave>(); }

        if (MiToggle == null) { if (GetComponent<Toggle>() != null) { MiToggle = GetComponent<Toggle>(); } }
        else if (MiNave != null) { ElToggle(); }
	}

    public void ElToggle()
    {
        // Toggle on turns ParaCelular off, and off turns it on.
        if (MiToggle.isOn) { MiNave.ParaCelular = false; }
        if (!MiToggle.isOn)  { MiNave.ParaCelular = true; }
    }
}
