using UnityEngine;

/// <summary>
/// Keeps a static reference to the player; the first instance registers and later ones do not
/// replace it.
/// </summary>
public class PlayerStatico : MonoBehaviour
{
    public static GameObject Player1;
    // Start is called before the first frame update
    void Start()
    {
        if (Player1==null)
        {
            Player1 = this.gameObject;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Re-registers if the previous player was destroyed.
        if (Player1 == null)
        {
            Player1 = this.gameObject;
        }
        
    }
}
