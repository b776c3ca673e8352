/*
 * Plays dialogue lines with voice clips in Spanish or English, chosen by the static idioma, and
 * can write line lists to text files or read them back. Callers pick a line with ReproducirNuevo,
 * ReproducirMas or ReproducirEste, which only set cantidad and raise Orden. The next Update shows
 * the text and starts the clip once the player's AudioSource is idle. The static yo lets other
 * scripts reach this instance, and LateUpdate shows the portrait for the current line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class DialogosySonidos : MonoBehaviour {
    /// <summary>
    /// Shared language index: 0 plays MisDialogos and MisAudios, 1 plays the English arrays, and
    /// any other value plays nothing; it is also saved and indexes DobleIdioma.Info.
    /// </summary>
    public static int idioma;
    public static GameObject yo;
    public bool InvertirDialogos;
    public bool LeerDialogos;
    public bool ImprimirDialogos;
    public bool InvertirDialogosIngles;
    public bool LeerDialogosIngles;
    public bool ImprimirDialogosIngles;
    /// <summary>
    /// Pending-play flag that stays true while another clip is still playing, so the requested line
    /// starts as soon as the source goes quiet.
    /// </summary>
    public bool Orden;
    public int cantidad;
    public int MostrarMiCantidad;
    public float volumen;
    public Button MiBoton;
    /// <summary>
    /// Voice lines play on the player's AudioSource, not on this object; Update fills this from
    /// PlayerStatico.Player1 once the player exists.
    /// </summary>
    public AudioSource Player1AudiosSource;
    public Text MiText;
    public Image MostrarRetrato;
    public AudioClip[] MisAudios;
    public AudioClip[] MisAudiosIngles;
    public string[] MisDialogos;
    public string[] MisDialogosIngles;
    public Sprite[] MisPersonajes;
    public bool detonaaa;
    public string[] Contenido;
    public string[] RecibirLista;
    public string ParaIngles = "ingles";
    public bool PrimeraPartida;
    public bool UnaVez;
    public bool Primer0;


    /// <summary>
    /// Order matters here: each Lee method fills RecibirLista and the following Invertir step
    /// assigns that array to its language, so the Spanish list is taken before the English read
    /// replaces RecibirLista.
    /// </summary>
    void Start() {
        // Single slot that each Imprime method empties and then fills with its own language's lines.
        Contenido = new string[1];
        yo = gameObject;
        MiText = GetComponent<Text>();
        if (LeerDialogos) {
            LeeDialogos();
        }
        if (InvertirDialogos) {
            MisDialogos = RecibirLista;
        }
        if (ImprimirDialogos) {
            ImprimeDialogos();
        }
        if (LeerDialogosIngles) {
            LeeDialogosIngles();
        }
        if (InvertirDialogosIngles) {
            MisDialogosIngles = RecibirLista;
        }
        if (ImprimirDialogosIngles) {
            ImprimeDialogosIngles();
        }
    }


    void LateUpdate() {
        if(MostrarRetrato != null) {
            // A null portrait entry keeps the previous sprite; MisPersonajes needs an entry at
            // every cantidad reached.
            if (MisPersonajes[cantidad] != null) {
                MostrarRetrato.sprite = MisPersonajes[cantidad];
            }
        }
    }

    void Update() {
        yo = gameObject;
        MostrarMiCantidad = cantidad;
        if (Player1AudiosSource == null) {
            if(PlayerStatico.Player1 != null) {
                Player1AudiosSource = PlayerStatico.Player1.GetComponent<AudioSource>();
            }
        }

        if (idioma == 0) {
            ReproducirEnEspañol();
        }
        else if(idioma == 1) {
            ReproducirEnIngles();
        }

        if (Primer0 == false) {
            ReproducirEste(0);
            Primer0 = true;
        }
    }

    public void ReproducirEnEspañol() {
        if (Player1AudiosSource != null) {
            // MiBoton is disabled while any clip plays on the player's source, which keeps the
            // player from advancing mid-line.
            if (Player1AudiosSource.isPlaying == true) {
                MiBoton.interactable = false;
            }
            else {
                MiBoton.interactable = true;
            }
            if (Orden == true) {
                MiText.text = MisDialogos[cantidad];
                // The text changes at once, but the clip and the clearing of Orden wait until the
                // source is idle.
                if (Player1AudiosSource.isPlaying == false) {
                    MiBoton.interactable = true;
                    if (MisAudios[cantidad] != null) {
                        Player1AudiosSource.PlayOneShot(MisAudios[cantidad], volumen);
                    }
                    Orden = false;
                }
            }
        }
        
    }

    /// <summary>
    /// Mirrors ReproducirEnEspañol using the English arrays, so a change to one belongs in the
    /// other.
    /// </summary>
    public void ReproducirEnIngles() {
        if (Player1AudiosSource != null) {
            if (Player1AudiosSource.isPlaying == true) {
                MiBoton.interactable = false;
            }
            else {
                MiBoton.interactable = true;
            }
            if (Orden == true) {
                MiText.text = MisDialogosIngles[cantidad];
                if (Player1AudiosSource.isPlaying == false) {
                    MiBoton.interactable = true;
                    if (MisAudiosIngles[cantidad] != null) {
                        Player1AudiosSource.PlayOneShot(MisAudiosIngles[cantidad], volumen);
                    }
                    Orden = false;
                }
            }
        }

    }

    public void ReproducirNuevo(int Dialogo) {
        cantidad = Dialogo;
        Orden = true;
    }

    /// <summary>
    /// No bound is checked: cantidad must stay below the dialogue, audio and portrait array lengths
    /// used each frame.
    /// </summary>
    public void ReproducirMas() {
        cantidad += 1;
        Orden = true;
    }

    public void ReproducirEste(int Este) {
        cantidad = Este;
        Orden = true;
    }


    public void DetonadorDeMisiones() {
        if (cantidad == 9) {
            if (detonaaa != true) {
                MisionesEventos.SiguienteMision(1);
                detonaaa = true;
            }
        }
        else {
            detonaaa = false;
        }
    }


    /// <summary>
    /// Joins every line, each followed by a newline, into Contenido[0] and overwrites a fixed file
    /// in the Documents folder.
    /// </summary>
    public void ImprimeDialogos() {
       Contenido[0] = "";
       for(int i = 0; i < MisDialogos.Length; i++) {
            if (MisDialogos[i] != null | MisDialogos[i] != string.Empty|MisDialogos[i] != " ") {
                Contenido[0] = Contenido[0] + MisDialogos[i] + "\n";
            }
        }


       //El texto es guardado en la ruta Documentos.

        File.WriteAllText(@"C:\Users\jugador\Documents\DialogosZM2.cs", Contenido[0]);
    }

    /// <summary>
    /// Same as ImprimeDialogos for MisDialogosIngles, written to a separate English file.
    /// </summary>
    public void ImprimeDialogosIngles() {
        Contenido[0] = "";
        for (int i = 0; i < MisDialogosIngles.Length; i++) {
            if (MisDialogosIngles[i] != null | MisDialogosIngles[i] != string.Empty | MisDialogosIngles[i] != " ") {
                Contenido[0] = Contenido[0] + MisDialogosIngles[i] + "\n";
            }
        }


        //El texto es guardado en la ruta Documentos.

        File.WriteAllText(@"C:\Users\jugador\Documents\DialogosZM2English.cs", Contenido[0]);
    }

    /// <summary>
    /// Each file line becomes one array entry; Start assigns the result to MisDialogos when
    /// InvertirDialogos is set.
    /// </summary>
    public void LeeDialogos() {
        RecibirLista = File.ReadAllLines(@"C:\Users\jugador\Documents\DialogosZM2.cs");
    }

    public void LeeDialogosIngles() {
        RecibirLista = File.ReadAllLines(@"C:\Users\jugador\Documents\DialogosZM2English.cs");
    }

    /// <summary>
    /// Because idioma is static, this switches the language for every instance, starting with the
    /// next queued line.
    /// </summary>
    public void CualLeguanje(int lengua) {
        idioma = lengua;
    }
}
