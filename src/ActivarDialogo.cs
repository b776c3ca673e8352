using UnityEngine;

public class ActivarDialogo : MonoBehaviour {

    public DialogosySonidos MisDS;
    public GameObject MiBoton;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Hides the button when the current dialogue line is null, empty or a single space;
		// cantidad must stay inside MisDialogos.
		if(MisDS.MisDialogos[MisDS.cantidad] == null || MisDS.MisDialogos[MisDS.cantidad] == " " || MisDS.MisDialogos[MisDS.cantidad] == string.Empty)
        {
            MiBoton.SetActive(false);
        }
        else
        {
            MiBoton.SetActive(true);
        }
	}
}
