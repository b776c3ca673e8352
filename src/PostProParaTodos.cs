using UnityEngine;
using UnityEngine.PostProcessing;

/// <summary>
/// Keeps a static reference to the post-processing object, reassigned every frame so the most
/// recent instance wins.
/// </summary>
public class PostProParaTodos : MonoBehaviour
{
    public static GameObject MiPostStatic;
    // Start is called before the first frame update
    void Start()
    {

        MiPostStatic = this.gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        MiPostStatic = this.gameObject;
    }
}
