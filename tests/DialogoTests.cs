/*
 * Checks the dialogue scripts against the Escena base's Dialogos object. The tests cover Spanish
 * and English lines with their voices and portraits, the button that hides on an empty line, and
 * labels that follow the language. They also cover voice clips loaded from resources, lines that
 * start a mission or jump ahead, and dialogue written to a file and read back.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogoTests : Escena
{
    [Fact]
    public void LinesShowWithTheirVoiceInEitherLanguage()
    {
        GameObject nave = Jugador();
        AudioSource voz = nave.GetComponent<AudioSource>();
        Text texto = Dialogos.GetComponent<Text>();
        Image retrato = Objeto("Retrato").AddComponent<Image>();
        Dialogos.MostrarRetrato = retrato;
        Host.Frames(2);
        Assert.Equal("linea 0", texto.text);
        Assert.Equal("voz0", voz.playingClip.name);
        Assert.Same(Dialogos.MisPersonajes[0], retrato.sprite);

        // Advancing does not cut the current voice off: voz0 keeps playing and the button stays
        // disabled until the next line's voice starts five frames later.
        Dialogos.ReproducirMas();
        Host.Frame();
        Assert.Equal("voz0", voz.playingClip.name);
        Assert.False(Dialogos.MiBoton.interactable);
        Host.Frames(5);
        Assert.Equal("voz1", voz.playingClip.name);
        Assert.Same(Dialogos.MisPersonajes[1], retrato.sprite);

        // After switching to language 1, the next line and its voice come from the English sets.
        Dialogos.CualLeguanje(1);
        Dialogos.ReproducirMas();
        Host.Frames(6);
        Assert.Equal("line 2", texto.text);
        Assert.Equal("voice2", voz.playingClip.name);
        Host.Frames(6);
        Assert.True(Dialogos.MiBoton.interactable);
    }

    [Fact]
    public void TheButtonHidesOnAnEmptyLineAndLabelsFollowTheLanguage()
    {
        Jugador();
        // A line made of a single space counts as empty, so the button hides once the dialogue
        // reaches it.
        Dialogos.MisDialogos[1] = " ";
        ActivarDialogo activar = Objeto("Activar").AddComponent<ActivarDialogo>();
        activar.MisDS = Dialogos;
        activar.MiBoton = Dialogos.MiBoton.gameObject;
        Text info = Objeto("Info").AddComponent<Text>();
        // DobleIdioma picks the label from Info by language: index 0 is Spanish and index 1 is
        // English.
        info.gameObject.AddComponent<DobleIdioma>().Info = new[] { "Hola", "Hello" };
        Host.Frame();
        Assert.True(activar.MiBoton.activeSelf);
        Assert.Equal("Hola", info.text);

        Dialogos.ReproducirMas();
        Dialogos.CualLeguanje(1);
        Host.Frame();
        Assert.False(activar.MiBoton.activeSelf);
        Assert.Equal("Hello", info.text);
    }

    [Fact]
    public void InsertarDialogosSonidosLoadsTheNumberedClipsIntoMisAudios()
    {
        Jugador();
        AudioClip[] viejos = Dialogos.MisAudios;
        // Only Voz0 and Voz2 are registered, so slot 1 keeps the inserted "b" and the result is
        // cargada0, b, cargada2.
        Host.Register("Sonido/MP3/Voz0", Clip("cargada0"));
        Host.Register("Sonido/MP3/Voz2", Clip("cargada2"));
        InsertarDialogosSonidos insertar = Objeto("Insertar").AddComponent<InsertarDialogosSonidos>();
        insertar.DondeInsertar = Dialogos;
        insertar.VaCargar = insertar.VaInsertar = true;
        insertar.NombreCargar = "Voz";
        insertar.SonidosInsertar = new[] { Clip("a"), Clip("b"), Clip("c") };
        Host.Frame();
        Assert.Equal(new[] { "cargada0", "b", "cargada2" }, System.Array.ConvertAll(Dialogos.MisAudios, c => c.name));
        // MisAudios must be replaced by a new array rather than filled in place.
        Assert.NotSame(viejos, Dialogos.MisAudios);
    }

    [Fact]
    public void LineNineStartsMissionOneAndLineElevenJumpsTo163()
    {
        Jugador();
        Host.Frame();
        Dialogos.ReproducirEste(9);
        Dialogos.DetonadorDeMisiones();
        Assert.Equal(1, MisionActiva.CualMisionStatic);
        MisionActiva.CualMisionStatic = 0;
        // After the mission is reset to 0, a second trigger on the same line must not start it
        // again.
        Dialogos.DetonadorDeMisiones();
        Assert.Equal(0, MisionActiva.CualMisionStatic);

        Dialogos.ReproducirMas();
        Dialogos.ReproducirMas();
        Host.Frame();
        Assert.Equal(163, Dialogos.cantidad);
    }

    [Fact]
    public void DialogueIsWrittenToItsFileAndReadBackAsTheLines()
    {
        // The test works inside Carpeta so that the files it writes stay there. On systems where a
        // backslash is not a path separator, the path below is a single file name in the current
        // directory.
        string antes = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Carpeta);
        try
        {
            DialogosySonidos exportador = Objeto("Exportador").AddComponent<DialogosySonidos>();
            exportador.MisDialogos = new[] { "hola", "adios" };
            exportador.MisDialogosIngles = new[] { "hello", "bye" };
            exportador.ImprimirDialogos = exportador.ImprimirDialogosIngles = true;
            DialogosySonidos lector = Objeto("Lector").AddComponent<DialogosySonidos>();
            lector.LeerDialogos = lector.InvertirDialogos = lector.LeerDialogosIngles = lector.InvertirDialogosIngles = true;
            // Host starts scripts in the order they were added, so the exporter writes its files
            // before the reader reads them in the same frame.
            Host.Frame();
            Assert.Equal("hola\nadios\n", File.ReadAllText(@"C:\Users\jugador\Documents\DialogosZM2.cs"));
            Assert.Equal(new[] { "hola", "adios" }, lector.MisDialogos);
            Assert.Equal(new[] { "hello", "bye" }, lector.MisDialogosIngles);
        }
        finally
        {
            Directory.SetCurrentDirectory(antes);
        }
    }
}
