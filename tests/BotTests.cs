/*
 * Checks the bot scripts by building small scenes on the stub host and stepping frames. Shooters
 * built by Tirador fire at the player or at other bots, chosen by tag. IAPRO turns toward the
 * player, spins when it is near, and follows a mark that triggers dialogue. IAFORCE and MiFlare
 * move a body and vary a flare's brightness. Each test sets the public fields before its first
 * Host.Frame, because Host runs Start on that frame.
 */
using UnityEngine;
using Xunit;

public class BotTests : Escena
{
    /// <summary>
    /// Gives the shooter 1000 life, so a target that takes between 1 and 100 points still falls
    /// within the 900 to 999 ranges the tests check.
    /// </summary>
    static IAATACA Tirador(string nombre, Vector3 posicion, bool aliado)
    {
        GameObject bot = Objeto(nombre, posicion);
        // Allies are tagged "BotAliado" and enemies "Bot", and the tests rely on these tags to
        // tell the sides apart.
        bot.tag = aliado ? "BotAliado" : "Bot";
        bot.AddComponent<Vida>().MiVida = 1000;
        bot.GetComponent<Vida>().Ataque = 1;
        bot.AddComponent<LineRenderer>();
        bot.AddComponent<IAPRO>();
        IAATACA ataca = bot.AddComponent<IAATACA>();
        ataca.Aliado = aliado;
        // Two MiPosi slots and two flares in LaFlare; the first test expects both flares to be
        // enabled once the shooter has fired.
        ataca.MiPosi = new Vector3[2];
        ataca.LaFlare = new[] { bot.AddComponent<LensFlare>(), bot.AddComponent<LensFlare>() };
        return ataca;
    }

    /// <summary>
    /// The enemy sits at the origin with the player 80 to its side. The ally is 300 ahead, and a
    /// disabled enemy Blanco stands 50 beyond the ally. After 2000 frames the player and Blanco
    /// must each have lost between 1 and 100 life.
    /// </summary>
    [Fact]
    public void EnemiesFireAtThePlayerAndAlliesAtBots()
    {
        Vida jugador = Jugador(new Vector3(80, 0, 0)).GetComponent<Vida>();
        jugador.MiVida = 1000;
        IAATACA enemigo = Tirador("Enemigo", new Vector3(), false);
        Tirador("Aliado", new Vector3(0, 0, 300), true);
        Vida blanco = Tirador("Blanco", new Vector3(0, 0, 350), false).GetComponent<Vida>();
        // Disabling Blanco's IAATACA keeps it from shooting back, so only the ally can hurt it.
        blanco.GetComponent<IAATACA>().enabled = false;
        Host.Frames(2000);
        Assert.InRange(jugador.MiVida, 900f, 999f);
        Assert.InRange(blanco.MiVida, 900f, 999f);
        Assert.True(enemigo.LaFlare[0].enabled && enemigo.LaFlare[1].enabled);
    }

    /// <summary>
    /// Runs once with an allied shooter and once with an enemy shooter, each facing a disabled
    /// target from the other side 50 ahead.
    /// </summary>
    [Fact]
    public void AlliesAndEnemiesWhoseTargetsAreAllGoneHoldTheirFire()
    {
        foreach (bool aliado in new[] { true, false })
        {
            // Vaciar runs before each pass, so the second pass does not see the first pass's
            // shooters.
            Vaciar();
            IAATACA tirador = Tirador("Tirador", new Vector3(), aliado);
            tirador.AtacaOtrosBots = true;
            IAATACA blanco = Tirador("Blanco", new Vector3(0, 0, 50), !aliado);
            blanco.enabled = false;
            // After 121 frames the target must be the one picked.
            Host.Frames(121);
            Assert.Same(blanco.gameObject, tirador.ElTarg);
            Object.Destroy(blanco.gameObject);
            Host.Frames(121);
            // Uses == rather than Assert.Null because only the stub's operator treats a destroyed
            // object as null; the reference itself is still set.
            Assert.True(tirador.ElTarg == null);
        }
    }

    /// <summary>
    /// With AtacaOtrosBots set, the enemy must aim at the disabled ally 50 ahead rather than the
    /// player 80 to its side, and the player's life stays at 100.
    /// </summary>
    [Fact]
    public void WithAtacaOtrosBotsAnEnemyFiresAtAlliesAndItsMissesPassBeside()
    {
        Vida jugador = Jugador(new Vector3(80, 0, 0)).GetComponent<Vida>();
        IAATACA enemigo = Tirador("Enemigo", new Vector3(), false);
        enemigo.AtacaOtrosBots = true;
        IAATACA aliado = Tirador("Aliado", new Vector3(0, 0, 50), true);
        aliado.enabled = false;
        LineRenderer linea = enemigo.GetComponent<LineRenderer>();
        int fallos = 0;
        for (int i = 0; i < 2000; i++)
        {
            Host.Frame();
            Vector3 lado = linea.GetPosition(1) - aliado.transform.position;
            // Frames up to 121 come before the first aim and are skipped. After that, a frame with
            // the beam shown whose end is off the ally's centre counts as a miss.
            if (i > 121 && linea.enabled && lado.magnitude > 0)
            {
                fallos++;
                // A miss must land within 10 of the ally on every axis, and at least one miss must
                // happen in 2000 frames.
                Assert.True(System.Math.Abs(lado.x) <= 10 && System.Math.Abs(lado.y) <= 10 && System.Math.Abs(lado.z) <= 10);
            }
        }
        Assert.True(fallos > 0);
        Assert.InRange(aliado.GetComponent<Vida>().MiVida, 900f, 999f);
        Assert.Equal(100f, jugador.MiVida);
    }

    [Fact]
    public void IAPROFacesAFarPlayerAndSpinsWhenNear()
    {
        GameObject nave = Jugador(new Vector3(500, 0, 0));
        IAPRO ia = Objeto("Bot").AddComponent<IAPRO>();
        // With Mini and Maxi both 3, the rolled spin is exactly 3, whatever Random returns.
        ia.Mini = ia.Maxi = 3;
        // The first reading, at step 61, rolls the spin; the bot faces the player but for one step
        // of it.
        Host.Frames(62);
        Assert.Equal(3f, ia.roty);
        Cerca(new Vector3(1, 0, 0), Adelante(ia.transform), 0.06f);

        // At 50 the player is near, so the bot spins: one step turns its forward by Euler(3, 0, 3)
        // after its previous rotation.
        nave.transform.position = new Vector3(50, 0, 0);
        Host.Frames(61);
        Quaternion antes = ia.transform.rotation;
        Host.Frame();
        Cerca(antes * Quaternion.Euler(3, 0, 3) * new Vector3(0, 0, 1), Adelante(ia.transform), 0.001f);

        // A player destroyed while far is no longer faced.
        nave.transform.position = new Vector3(500, 0, 0);
        Host.Frames(61);
        // The two frames after the destroy run IAPRO without a player; no assertion follows them.
        Object.Destroy(nave);
        Host.Frames(2);
    }

    [Fact]
    public void AWaypointBotHeadsForItsMarkLeavesItWithDialogueAndEndsWhereItStarted()
    {
        // The player is 5000 behind, far from every point of the bot's route.
        Jugador(new Vector3(0, 0, -5000));
        GameObject mision = Objeto("Mision", new Vector3(-100, 0, 100));
        mision.tag = "Mision";
        GameObject bot = Objeto("Bot");
        bot.AddComponent<Rigidbody>();
        bot.AddComponent<IAFORCE>().Maxi = 300;
        IAPRO ia = bot.AddComponent<IAPRO>();
        ia.EnPosiciones = ia.IrRegresar = ia.AlSalirDialogosPos = true;
        ia.NombreTagBuscar = "Base";
        ia.MiPosiciones = new Vector3[2];
        ia.LimiteParaPos = 50;
        ia.LimiteParaCambiar = 10;
        ia.IrDialogo = 7;
        // A "Mision" object alone is not the mark.
        Host.Frames(5);
        mision.tag = "Base";
        // The first refresh, at step 121, aims about 45 degrees to the left; the turn takes half a
        // degree a step.
        Host.Frames(215);
        Assert.InRange(ia.RotacionXseg, -48f, -45f);
        Cerca(new Vector3(-0.7071f, 0, 0.7071f), Adelante(bot.transform), 0.06f);

        // Steps until MiCantidad becomes nonzero, capped at 20000 frames so that a bot that never
        // arrives cannot hang the test.
        for (int i = 0; i < 20000 && ia.MiCantidad == 0; i++) { Host.Frame(); }
        Assert.Equal(7, Dialogos.cantidad);
        Assert.True(Funciones.SacaDistancia(mision.transform.position, bot.transform.position) < 50);
        Vector3 ultima = bot.transform.position;
        // The position is read before each frame, because a destroyed bot's transform throws; the
        // loop stops once the bot compares equal to null.
        for (int i = 0; i < 20000 && bot != null; i++) { ultima = bot.transform.position; Host.Frame(); }
        Assert.True(bot == null);
        // The bot must end within 50 of the origin, where it was created.
        Assert.True(ultima.magnitude < 50);
    }

    [Fact]
    public void IAFORCEPushesAndStopsAndMiFlareFlickersOrDrifts()
    {
        GameObject bot = Objeto("Bot");
        Rigidbody rb = bot.AddComponent<Rigidbody>();
        bot.AddComponent<IAFORCE>();
        // Euler(0, 90, 0) turns the forward axis from +z to +x, so the push must move the bot
        // along x while z stays at 0.
        bot.transform.rotation = Quaternion.Euler(0, 90, 0);
        LensFlare titila = Objeto("Titila").AddComponent<LensFlare>();
        MiFlare aleatorio = titila.gameObject.AddComponent<MiFlare>();
        // A flickering flare must keep its brightness between lim 1 and limax 2.
        aleatorio.lim = 1;
        aleatorio.limax = 2;
        LensFlare transita = Objeto("Transita").AddComponent<LensFlare>();
        MiFlare progresivo = transita.gameObject.AddComponent<MiFlare>();
        // A progressive flare steps by 0.5 from lim 0: 0.5, 1, 1.5 after three frames, then 2 at
        // limax on the fourth.
        progresivo.Progresivo = true;
        progresivo.ProgMini = progresivo.ProgMax = 0.5f;
        progresivo.lim = 0;
        progresivo.limax = 2;
        Host.Frames(3);
        Assert.True(bot.transform.position.x > 0);
        Assert.Equal(0f, bot.transform.position.z, 3);
        Assert.InRange(titila.brightness, 1f, 2f);
        Assert.Equal(1.5f, transita.brightness);
        Host.Frame();
        Assert.Equal(2f, transita.brightness);
        Assert.True(rb.velocity.magnitude > 0);
    }
}
