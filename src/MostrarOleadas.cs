using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the wave count only during mission 8.
/// </summary>
public class MostrarOleadas : MonoBehaviour
{
    public static int Oleadas;
    public Text MiText;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (MiText==null)
        {
            MiText = GetComponent<Text>();
        }
        if (MisionActiva.CualMisionStatic==8)
        {
            MiText.text = "Oleadas: "+Oleadas;
        }
        else
        {
            // The count is reset whenever mission 8 is not active, so waves never carry over
            // between missions.
            Oleadas = 0;
            MiText.text = " ";
        }
    }
}
