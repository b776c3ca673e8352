using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies one of the two static labels each frame; ParaMision selects the mission label over the
/// zone label.
/// </summary>
public class MostrarZonaMision : MonoBehaviour
{
    public Text MiText;
    public bool ParaMision;
    // Start is called before the first frame update
    void Start()
    {
        MiText=GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (ParaMision)
        {
            MiText.text = MisionesEventos.MiMisionZona;
        }
        else
        {
            MiText.text = MisionesEventos.MiZona;
        }
    }
}
