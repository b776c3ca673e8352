/*
 * Runs in the editor too, so when Start runs, VaCargar fills SonidosInsertar from Resources and
 * VaInsertar hands that array to DondeInsertar.MisAudios. Each flag clears itself after one use,
 * and loading runs first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[ExecuteInEditMode]
public class InsertarDialogosSonidos : MonoBehaviour {

    public DialogosySonidos DondeInsertar;
    public bool VaCargar=false;
    public bool VaInsertar = false;
    public string NombreCargar;
    public AudioClip[] SonidosInsertar;

	// Use this for initialization
	void Start () {
        if(VaCargar==true)
        {
            CargarSonidos();
            VaCargar = false;
        }
        if(VaInsertar==true)
        {
            DondeInsertar.MisAudios = SonidosInsertar;
            VaInsertar = false;
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void CargarSonidos()
    {
       

        for(int i=0;i<SonidosInsertar.Length;i++)
        {
            // Tries Sonido/MP3/ plus NombreCargar plus the slot index; a slot with no such clip
            // keeps its value, and the array length decides how many are tried.
            if(Resources.Load("Sonido/MP3/"+NombreCargar+i, typeof(AudioClip)) != null)
            {
                SonidosInsertar[i] = (AudioClip)Resources.Load("Sonido/MP3/" + NombreCargar+i, typeof(AudioClip));
            }
        }
    }
}
