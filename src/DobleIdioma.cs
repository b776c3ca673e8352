/*
 * Shows the Info entry for the current language index each frame and picks up a Text component if
 * one is added later; Info needs an entry for each language index in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class DobleIdioma : MonoBehaviour {
    public string[] Info;
    public Text MiText;

	void Start () {
        MiText = GetComponent<Text>();
    }
	
	void Update () {
        if(MiText == null) {
            if(GetComponent<Text>() != null) {
                MiText = GetComponent<Text>();
            }
        }
        else {
            MiText.text = Info[DialogosySonidos.idioma];
        }
	}
}
