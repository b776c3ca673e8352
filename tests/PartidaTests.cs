/*
 * Tests saving and loading. A run lasting 151 frames writes savedGames.gd under Carpeta. A fresh
 * scene started afterwards restores life, mission, language, position, world, dialogue text and
 * voice clip from that file. Without a file, the defaults stay.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidaTests : Escena
{
    [Fact]
    public void EveryHundredAndFiftyFirstFrameSavesAndTheNextStartContinues()
    {
        GameObject nave = Jugador();
        nave.GetComponent<Vida>().MiVida = 80;
        Mundo("Mundo4");
        Host.Frame();
        MisionActiva.EnviarmeLaMision(2);
        Dialogos.ReproducirMas();
        Dialogos.ReproducirMas();
        Dialogos.CualLeguanje(1);
        Host.Hold(KeyCode.W);
        // Counting the frame after Mundo4 is built, 150 frames pass with no file and the 151st
        // frame writes it. guardada holds the ship's position just before that save frame.
        Host.Frames(149);
        string archivo = Path.Combine(Carpeta, "savedGames.gd");
        Assert.False(File.Exists(archivo));
        Vector3 guardada = nave.transform.position;
        Host.Frame();
        Assert.True(File.Exists(archivo));

        Vaciar();
        GameObject nueva = Jugador();
        Host.Register("PREFABs/Mundo4", Host.Prefab(Mundo("Mundo4")));
        Mundo("Mundo1");
        Host.Frames(2);
        Assert.Equal(80f, nueva.GetComponent<Vida>().MiVida);
        Assert.Equal(2, MisionActiva.CualMisionStatic);
        Assert.Equal(2, MisionActiva.MaximaMisionAlcanzada);
        Cerca(guardada, nueva.transform.position);
        Assert.Equal(1, DialogosySonidos.idioma);
        Assert.Equal("Mundo4(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Mundo")).name);
        Assert.Equal("line 2", Dialogos.GetComponent<Text>().text);
        Assert.Equal("voice2", nueva.GetComponent<AudioSource>().playingClip.name);
    }

    [Fact]
    public void WithoutASaveFileNothingIsLoaded()
    {
        GameObject nave = Jugador();
        Mundo("Mundo1");
        Host.Frames(2);
        Assert.Equal(100f, nave.GetComponent<Vida>().MiVida);
        Assert.Equal(0, MisionActiva.CualMisionStatic);
        Assert.Equal(new Vector3(), nave.transform.position);
        Assert.Equal("Mundo1", GameObject.FindGameObjectWithTag("Mundo").name);
        Assert.False(RecopilarParaGuardado.PartidaVieja);
    }
}
