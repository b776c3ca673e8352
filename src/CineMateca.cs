using UnityEngine;

public class CineMateca : MonoBehaviour {

    public float AC;

    public bool VerMouse;

	// Use this for initialization
	void Start () {
        // Cursor is hidden again every frame in case something shows it.
        Cursor.visible = false;
    }
	
	// Update is called once per frame
	void Update () {
        Cursor.visible = false;
        if (Input.GetKey(KeyCode.W))
        {
            // Adds 50 per held frame; S keeps 95% per frame.
            AC += 50;
        }

        if (Input.GetKey(KeyCode.S))
        {
            AC *= .95f;
        }

        // Overwrites Nave.Speed every frame, overriding other speed changes.
        Nave.Speed = AC;
    }
}
