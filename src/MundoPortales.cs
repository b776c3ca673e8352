using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Applies this world's skybox, sun and fog to the global RenderSettings when it starts, so the
/// last world to start wins.
/// </summary>
public class MundoPortales : MonoBehaviour
{
    public Material MiSky;
    public Light Sol;
    public bool Niebla;
    public Color ColorNiebla;
    public bool ActualizaColor;
    public GameObject[] Portales;
    // Start is called before the first frame update
    void Start()
    {
        RenderSettings.skybox = MiSky;
        RenderSettings.sun = Sol;
        RenderSettings.fog = Niebla;
        RenderSettings.fogColor = ColorNiebla;
    }

    // Update is called once per frame
    void Update()
    {
        // Lets the fog colour be animated after Start.
        if (ActualizaColor)
        {
            RenderSettings.fogColor = ColorNiebla;
        }
    }
}
