/*
 * Every LimiteCool+1 frames, turns each object in MisArbolZonas on when it lies within
 * limiteArbolZonaDistancia of PlayerStatico.Player1 and off when it lies farther away, so distant
 * zones stay inactive between checks.
 */
using UnityEngine;

public class ActivarArbolZona : MonoBehaviour {

    public GameObject [] MisArbolZonas;
    public int cool;
    public float DistanciaArbolZona;

    public int LimiteCool = 240;
    public float limiteArbolZonaDistancia = 6000f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        cool ++;
        // With LimiteCool at 240 the check runs when cool reaches 241 and then resets it to 0, so
        // it runs once every 241 frames.
        if (cool > LimiteCool)
        {

            for (int i = 0; i < MisArbolZonas.Length; i++)
            {
                DistanciaArbolZona= Funciones.SacaDistancia(MisArbolZonas[i].transform.position,PlayerStatico.Player1.transform.position);
                if(DistanciaArbolZona <= limiteArbolZonaDistancia )
                {
                    MisArbolZonas[i].SetActive(true);
                }
                else if (DistanciaArbolZona > limiteArbolZonaDistancia)
                {
                    MisArbolZonas[i].SetActive(false);
                }
            }
            cool = 0;
        }
	}
}
