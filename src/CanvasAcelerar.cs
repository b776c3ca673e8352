/*
 * Changes the static Nave.Speed from UI calls: Arrancar adds, Retroceder subtracts and Frenar
 * keeps 80 percent, so 100 becomes 80 and then 64. LateUpdate shrinks Magnitud by 0.1 percent a
 * frame and cycles cool through 0 to 15.
 */
using UnityEngine;

using UnityEngine.UI;

public class CanvasAcelerar : MonoBehaviour
{
    public float Magnitud;
    public bool Empezo;
    public int cool;

    public void Arrancar(float Suma)
    {
        Nave.Speed += Suma;
    }

    public void Retroceder(float resta)
    {
        Nave.Speed -= resta;
    }

    public void Frenar()
    {
        Nave.Speed *= 0.8f;
    }


    // Use this for initialization
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
       

    }

    private void LateUpdate()
    {
        Magnitud *= 0.999f;

        if (!Empezo)
        {
            
        }

        cool++;
        if (cool > 15) { cool = 0; }
    }
}
