/*
 * Each frame the mission button is interactable only while MisionActiva.MaximaMisionAlcanzada is
 * at least MisionNumeral.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoInteractuable : MonoBehaviour
{
    public Button MiBoton;
    public int MisionNumeral;
    // Start is called before the first frame update
    void Start()
    {
        CorreBoton();
    }

    // Update is called once per frame
    void Update()
    {
        CorreBoton();
    }
    public void CorreBoton()
    {
        // The first call only caches the Button; its state is set from the next call on.
        if (MiBoton == null){
            if (GetComponent<Button>()!=null){
                MiBoton = GetComponent<Button>();
            }
        }
        else
        {
            if (MisionActiva.MaximaMisionAlcanzada>=MisionNumeral)
            {
                MiBoton.interactable = true;
            }else
            {
                MiBoton.interactable = false;
            }

        }
    }
}
