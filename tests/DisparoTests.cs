/*
 * Checks the laser: a click ray from the pointer hits layer-8 bots and takes the player's Ataque
 * from their Vida, once per click or, with Rayo.RayoConstante, every frame it is held. It also
 * checks the beam, its sound, the health bars, parts that pass their hits to a parent, and the
 * removal of a destroyed bot's pieces.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DisparoTests : Escena
{
    static Vida Blanco(Vector3 posicion, float vida)
    {
        GameObject bot = Objeto("Bot", posicion);
        bot.layer = 8;
        Esfera(bot, 5);
        Vida v = bot.AddComponent<Vida>();
        v.MiVida = vida;
        return v;
    }

    static LineRenderer LineaLaser(bool enImpacto)
    {
        GameObject laser = Objeto("Laser");
        LineRenderer linea = laser.AddComponent<LineRenderer>();
        Laser l = laser.AddComponent<Laser>();
        l.EnImpacto = enImpacto;
        l.MiLensFlare = laser.AddComponent<LensFlare>();
        return linea;
    }

    /// <summary>
    /// Holds the button for the given number of frames, then runs one frame with it released.
    /// </summary>
    static void Click(int cuadros)
    {
        Host.Hold(KeyCode.Mouse0);
        Host.Frames(cuadros);
        Host.Release(KeyCode.Mouse0);
        Host.Frame();
    }

    [Fact]
    public void EachClickHurtsTheBotOnceDrawsTheLaserWithSoundAndTheLastOneDestroysIt()
    {
        // The player sits 5 below the bot's line with Ataque 10, so each hit takes 10 from the
        // bot's 30.
        Jugador(new Vector3(0, -5, 0)).GetComponent<Vida>().Ataque = 10;
        Vida bot = Blanco(new Vector3(0, 0, 100), 30);
        GameObject pieza = Objeto("Pieza", new Vector3(0, 0, 200));
        pieza.AddComponent<MiPapi>().MiPa = bot.gameObject;
        LineRenderer linea = LineaLaser(true);
        AudioSource sonido = linea.gameObject.AddComponent<AudioSource>();
        sonido.clip = Clip("zap", 1);
        linea.gameObject.AddComponent<LaserSonido>().micooldown = 0.2f;
        Image barra = Objeto("Barra").AddComponent<Image>();
        barra.gameObject.AddComponent<MiTama>().ParaEnemigo = true;
        // The pointer at (960, 540) is the screen centre, aiming straight at the bot 100 ahead.
        Input.mousePosition = new Vector3(960, 540, 0);
        Host.Frame();

        Host.Hold(KeyCode.Mouse0);
        // Holding for three frames costs only one hit: 30 becomes 20.
        Host.Frames(3);
        Assert.Equal(20f, bot.MiVida);
        Assert.True(linea.enabled);
        // The beam ends at z 95: the bot is 100 ahead and its Esfera has radius 5.
        Cerca(new Vector3(0, 0, 95), linea.GetPosition(1));
        // The enemy bar shows 20 of 30 life.
        Assert.Equal(20f / 30f, barra.fillAmount, 4);
        Host.Release(KeyCode.Mouse0);
        // The sound played on the first frame repeats 0.2 seconds later, while the beam shows.
        Host.Frames(10);
        Assert.True(linea.enabled);
        Assert.Same(sonido.clip, sonido.playingClip);
        Host.Frames(5);
        Assert.False(linea.enabled);
        Assert.Null(sonido.playingClip);

        // A wing without its own Vida hurts the bot's, and the bar follows the bot.
        GameObject ala = Objeto("Ala", new Vector3(0, 20, 100));
        ala.layer = 8;
        Esfera(ala, 5);
        // The wing has no Vida, is parented to the bot, and sits 20 above it, which the pointer at
        // 727 aims at.
        ala.transform.parent = bot.transform;
        Input.mousePosition = new Vector3(960, 727, 0);
        Click(1);
        Assert.Equal(10f, bot.MiVida);
        Assert.Equal(10f / 30f, barra.fillAmount, 4);
        // The second click takes the bot from 10 to 0 and destroys it.
        Click(1);
        Assert.True(bot == null);
        // The piece linked to the bot through MiPa survives 1999 frames and is gone on the 2000th,
        // which is 40 seconds at the stub's 0.02-second step.
        Host.Frames(1999);
        Assert.False(pieza == null);
        Host.Frame();
        Assert.True(pieza == null);
    }

    [Fact]
    public void AConstantRayHurtsEveryFrameAPartHurtsItsParentAndTheTapLaserFollowsTheClick()
    {
        Jugador(new Vector3(0, -5, 0)).GetComponent<Vida>().Ataque = 1;
        // With a constant ray, every held frame hurts: Click(3) takes 100 to 97 at Ataque 1.
        Rayo.RayoConstante = true;
        Vida bot = Blanco(new Vector3(0, 0, 100), 100);
        GameObject pieza = Objeto("Pieza", new Vector3(0, 20, 100));
        pieza.layer = 8;
        Esfera(pieza, 5);
        pieza.AddComponent<MiPapi>().MiPa = bot.gameObject;
        LineRenderer linea = LineaLaser(false);
        Input.mousePosition = new Vector3(960, 540, 0);
        Host.Frame();
        Click(3);
        Assert.Equal(97f, bot.MiVida);

        // 20 above at 100 ahead is 187 pixels above the centre with a 60 degree view.
        Input.mousePosition = new Vector3(960, 727, 0);
        Host.Hold(KeyCode.Mouse0);
        Host.Frames(2);
        // Two more held frames on the part take 2 from its parent bot, leaving 95, and the hit
        // object reported is the bot.
        Assert.Equal(95f, bot.MiVida);
        Assert.Same(bot.gameObject, CamaraRayCast.LeDiGo);
        Assert.True(linea.enabled);
        // Without EnImpacto, the beam ends at the clicked point instead of at the hit.
        Assert.Equal(Taping.MiClickPosicionStatic, linea.GetPosition(1));
        Host.Release(KeyCode.Mouse0);
        Host.Frame();
        Assert.False(linea.enabled);
    }

    [Fact]
    public void ThePlayerBarIsLifeOverFullLife()
    {
        GameObject nave = Jugador();
        nave.GetComponent<Vida>().MiVida = 200;
        Image barra = Objeto("Barra").AddComponent<Image>();
        barra.gameObject.AddComponent<MiTama>();
        Host.Frame();
        nave.GetComponent<Vida>().MiVida = 50;
        Host.Frame();
        // Full life is read as 200 on the first frame, so 50 shows as 50 / 200 = 0.25.
        Assert.Equal(0.25f, barra.fillAmount);
    }
}
