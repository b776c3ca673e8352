/*
 * Writes game state gathered in static fields to a binary file in the persistent data folder and
 * reads it back into other scripts' static fields. Load also raises flags such as CargaVida,
 * DetonarCargarPos, CargarMision and DialogoListo for the owning components to act on later.
 * GuardarCargar's Update handles DialogoListo by replaying the saved line through
 * DialogosySonidos.yo, so a DialogosySonidos must already have set yo.
 */
using UnityEngine;
using System.IO;

public static class SaveLoad {
    /// <summary>
    /// The write order is the file format: Load reads the values in exactly this sequence, so any
    /// change here needs the same change there.
    /// </summary>
    public static void Save() {

        FileStream file = File.Create(Application.persistentDataPath + "/savedGames.gd");
        BinaryWriter writer = new BinaryWriter(file);
        writer.Write(RecopilarParaGuardado.VidaGuardar);

        writer.Write(RecopilarParaGuardado.MisionActualGuardar);
        writer.Write(RecopilarParaGuardado.MisionMaximaGuardar);
        writer.Write(RecopilarParaGuardado.PosicionGuardar.x);
        writer.Write(RecopilarParaGuardado.PosicionGuardar.y);
        writer.Write(RecopilarParaGuardado.PosicionGuardar.z);
        writer.Write(RecopilarParaGuardado.DialogoGuardar);
        writer.Write(MisionesEventos.MundoCargar);
        // Set before writing, so every saved file records an old game.
        RecopilarParaGuardado.PartidaVieja = true;
        writer.Write(RecopilarParaGuardado.PartidaVieja);
        writer.Write(DialogosySonidos.idioma);
        writer.Close();
        file.Close();
    }
    public static void Load() {
        // With no save file, nothing is loaded and no flags are raised.
        if (File.Exists(Application.persistentDataPath + "/savedGames.gd")) {
            FileStream file = File.Open(Application.persistentDataPath + "/savedGames.gd", FileMode.Open);
            BinaryReader reader = new BinaryReader(file);
            // A file too short for these reads still gets closed.
            try {
                Vida.VidaParaCargar = reader.ReadSingle();

                MisionActiva.CargarMisionActual = reader.ReadInt32();
                MisionActiva.CargarMisionMaxima = reader.ReadInt32();
                Nave.CargarVx = reader.ReadSingle();
                Nave.CargarVy = reader.ReadSingle();
                Nave.CargarVz = reader.ReadSingle();
                GuardarCargar.Dialogo = reader.ReadInt32();
                GuardarCargar.DialogoListo = true;
                Nave.MundoNumeralCargado = reader.ReadInt32();
                RecopilarParaGuardado.PartidaVieja = reader.ReadBoolean();
                DialogosySonidos.idioma = reader.ReadInt32();
                Vida.CargaVida = true;
                Nave.DetonarCargarPos = true;
                MisionActiva.CargarMision = true;
            }
            finally {
                reader.Close();
                file.Close();
            }
        }
    }
}

public class GuardarCargar : MonoBehaviour {
    public static int Dialogo;
    public static bool DialogoListo;

	void Start () {
	
	}

	
	void Update () {
        if (DialogoListo == true) {
            // Clearing DialogoListo afterwards makes the saved line replay once per load instead
            // of every frame.
            DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirEste(Dialogo);
            DialogoListo = false;
        }
	}
}
