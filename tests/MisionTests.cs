/*
 * Tests the mission flow in a scene built from the Escena helpers. A mission number goes in
 * through MisionActiva, Host steps frames, and the tests check which "Mision"-tagged object
 * appears, where it sits, what the labels and buttons show, and whether the detector's line and
 * flare point at it. Other tests drive BotSpawn batches and Curar zones and check when the current
 * mission and Dialogos.cantidad advance. Mission number, language and dialogue count are read
 * through static members, so each assertion depends on the calls made earlier in the same test.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MisionTests : Escena
{
    /// <summary>
    /// Wraps a named scene object as a Host prefab and tags it "Mision". The tag search that finds
    /// nothing before any mission is sent shows that the prefab itself is not counted; only spawned
    /// copies are.
    /// </summary>
    static GameObject ObjetoDeMision(string nombre)
    {
        GameObject go = Host.Prefab(Objeto(nombre));
        go.tag = "Mision";
        return go;
    }

    static GameObject[] ObjetosDeMision()
    {
        // Nine slots with index 0 left null, so mission number n maps straight to objetos[n]; only
        // slots 1 to 8 are filled.
        GameObject[] objetos = new GameObject[9];
        for (int i = 1; i < 9; i++) { objetos[i] = ObjetoDeMision("Mision" + i); }
        return objetos;
    }

    [Fact]
    public void TheWorldShowsItsLabelsSpawnsItsMissionOnceAndTheDetectorPointsAtIt()
    {
        GameObject nave = Jugador();
        // The test later reads the detector through MiLine and MiLens, so the ship gets a
        // LineRenderer and a LensFlare before the detector is added.
        nave.AddComponent<LineRenderer>();
        nave.AddComponent<LensFlare>();
        DetectorDeMisiones detector = nave.AddComponent<DetectorDeMisiones>();
        GameObject mundo = Mundo("Mundo4", ObjetosDeMision());
        Text zona = Objeto("Zona").AddComponent<Text>();
        zona.gameObject.AddComponent<MostrarZonaMision>();
        Text mision = Objeto("Mision").AddComponent<Text>();
        mision.gameObject.AddComponent<MostrarZonaMision>().ParaMision = true;
        Button boton1 = Objeto("Boton1").AddComponent<Button>();
        boton1.gameObject.AddComponent<NoInteractuable>().MisionNumeral = 1;
        Button boton2 = Objeto("Boton2").AddComponent<Button>();
        boton2.gameObject.AddComponent<NoInteractuable>().MisionNumeral = 2;
        Text oleadas = Objeto("Oleadas").AddComponent<Text>();
        oleadas.gameObject.AddComponent<MostrarOleadas>();
        // With no mission sent, two frames give the Mundo4 zone label, a single space as the
        // mission label and no spawned mission object.
        Host.Frames(2);
        Assert.Equal("Estas en\nZona 0-3 (JUSTICA)", zona.text);
        Assert.Equal(" ", mision.text);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Mision"));

        MisionActiva.EnviarmeLaMision(1);
        Host.Frames(3);
        // Mission 1 produces exactly one copy, parented to the world object.
        GameObject uno = Assert.Single(GameObject.FindGameObjectsWithTag("Mision"));
        Assert.Same(mundo.transform, uno.transform.parent);
        // The point 2000 below the mission lies 100000 from (0,-100010,0). For example, a ground
        // point straight above that centre has y = -10, which puts the mission at y = 1990.
        Assert.Equal(100000f, Vector3.Distance(new Vector3(0, -100010, 0), uno.transform.position - new Vector3(0, 2000, 0)), 0);
        Assert.Equal("Mision en\nZona 0-3", mision.text);
        // Reaching mission 1 sets MaximaMisionAlcanzada to 1, so only the button whose
        // MisionNumeral is 1 becomes interactable.
        Assert.Equal(1, MisionActiva.MaximaMisionAlcanzada);
        Assert.True(boton1.interactable);
        Assert.False(boton2.interactable);
        Assert.Equal(" ", oleadas.text);

        // After 121 more frames the detector's line and flare are both on, with the line running
        // from the ship to the mission object.
        Host.Frames(121);
        Assert.True(detector.MiLine.enabled && detector.MiLens.enabled);
        Cerca(nave.transform.position, detector.MiLine.GetPosition(0));
        Cerca(uno.transform.position, detector.MiLine.GetPosition(1));

        // Records the ground point under mission 1 so that mission 8 can be checked to land
        // exactly there.
        Vector3 suelo = uno.transform.position - new Vector3(0, 2000, 0);
        // Language 1 turns both labels to English. Sending dialogue 3 sets Dialogos.cantidad to 3.
        Dialogos.CualLeguanje(1);
        MisionActiva.EnviarmeLaMision(8);
        MisionActiva.EnviarmeLaDialogo(3);
        Host.Frames(2);
        // Mission 8 replaces mission 1: there is still a single tagged object, cloned from the
        // Mision8 prefab.
        GameObject ocho = Assert.Single(GameObject.FindGameObjectsWithTag("Mision"));
        Assert.Equal("Mision8(Clone)", ocho.name);
        // Unlike mission 1, which sits 2000 above the ground point, mission 8 stands on it, within
        // 0.1.
        Cerca(suelo, ocho.transform.position, 0.1f);
        Assert.Equal("You are in\nZone 0-3 (JUSTICA)", zona.text);
        Assert.Equal("Mission in\nZone 0-3", mision.text);
        // The waves label is now "Oleadas: 0" where it was a single space under mission 1.
        Assert.Equal("Oleadas: 0", oleadas.text);
        Assert.Equal(3, Dialogos.cantidad);
    }

    [Fact]
    public void EachMissionSpawnsOnlyInItsOwnWorldAndTheDetectorStaysOffElsewhere()
    {
        // The ship starts at (100,0,100). In Mundo3, mission 1 spawns nothing within 125 frames,
        // so only the hand-tagged "Sobrante" is found. The detector stays off even though a tagged
        // object exists.
        GameObject nave = Jugador(new Vector3(100, 0, 100));
        nave.AddComponent<LineRenderer>();
        nave.AddComponent<LensFlare>();
        DetectorDeMisiones detector = nave.AddComponent<DetectorDeMisiones>();
        Mundo("Mundo3", ObjetosDeMision());
        MisionActiva.EnviarmeLaMision(1);
        GameObject sobrante = Objeto("Sobrante");
        sobrante.tag = "Mision";
        Host.Frames(125);
        Assert.Same(sobrante, Assert.Single(GameObject.FindGameObjectsWithTag("Mision")));
        Assert.False(detector.MiLine.enabled || detector.MiLens.enabled);

        // Mission 4 in Mundo3 spawns next to the ship: 5 to 50 away on both x and z, at the same
        // height.
        MisionActiva.EnviarmeLaMision(4);
        Host.Frames(2);
        Vector3 cuatro = Assert.Single(GameObject.FindGameObjectsWithTag("Mision")).transform.position - nave.transform.position;
        Assert.InRange(cuatro.x, 5f, 50f);
        Assert.Equal(0f, cuatro.y);
        Assert.InRange(cuatro.z, 5f, 50f);

        Vaciar();
        GameObject jugador = Jugador();
        Mundo("Mundo5", ObjetosDeMision());
        // Mission 7 in Mundo5 spawns at the origin. After 10 frames the player's MiVida is 99.99
        // instead of the 100 a fresh player has.
        MisionActiva.EnviarmeLaMision(7);
        Host.Frames(10);
        GameObject siete = Assert.Single(GameObject.FindGameObjectsWithTag("Mision"));
        Assert.Equal(new Vector3(), siete.transform.position);
        Assert.Equal(99.99f, jugador.GetComponent<Vida>().MiVida, 3);

        // Mission 8 in a world that never probed for mission 1 lands on its ground.
        Vaciar();
        Jugador();
        Mundo("Mundo4", ObjetosDeMision());
        MisionActiva.EnviarmeLaMision(8);
        Host.Frames(2);
        GameObject ocho = Assert.Single(GameObject.FindGameObjectsWithTag("Mision"));
        // Here the mission object itself is 100000 from the centre, whereas in the first test the
        // point 2000 below it was.
        Assert.Equal(100000f, Vector3.Distance(new Vector3(0, -100010, 0), ocho.transform.position), 0);
    }

    [Fact]
    public void TheSpawnerMakesItsBatchAndItsDeathStartsTheNextMission()
    {
        Jugador();
        // In every test Limite equals BotSetearMinSpawn with the maximum one higher: 2 and 3 give
        // 2 here, and 1 and 2 or 3 and 4 give 1 and 3 in a later test.
        Ajustes.BotSetearMinSpawn = 2;
        Ajustes.BotSetearMaxSpawn = 3;
        GameObject bot = Host.Prefab(Objeto("Bot"));
        bot.AddComponent<Vida>().MiVida = 10;
        GameObject mision = Objeto("Mision", new Vector3(0, 0, 100));
        mision.tag = "Mision";
        BotSpawn spawn = mision.AddComponent<BotSpawn>();
        spawn.ParaMision = spawn.SacaDialogos = true;
        spawn.MiSpawn = bot;
        spawn.DialogoSacar = 15;
        spawn.QueMisionDa = 3;
        spawn.EnMuerteDialogoSacar = 20;
        Host.Frame();
        Assert.Equal(2, spawn.Limite);
        // SacaDialogos makes the first frame set Dialogos.cantidad to DialogoSacar, 15.
        Assert.Equal(15, Dialogos.cantidad);

        // The first bot appears on exactly the 120th frame after that: 0 after 119 frames and 1
        // after one more. The second appears 121 frames later.
        Host.Frames(119);
        Assert.Equal(0, spawn.cantidad);
        Host.Frame();
        Assert.Equal(1, spawn.cantidad);
        Host.Frames(121);
        Assert.Equal(2, spawn.cantidad);
        // While the batch is alive the mission stays 0, even after 200 more frames.
        Host.Frames(200);
        Assert.Equal(0, MisionActiva.CualMisionStatic);

        // Setting MiVida to 0 on every spawned bot is enough. Within 121 frames the mission
        // becomes QueMisionDa (3), the dialogue becomes EnMuerteDialogoSacar (20), and the
        // spawner's own mission object is destroyed.
        foreach (GameObject s in spawn.MisionSpawns) { s.GetComponent<Vida>().MiVida = 0; }
        Host.Frames(121);
        Assert.Equal(3, MisionActiva.CualMisionStatic);
        Assert.Equal(20, Dialogos.cantidad);
        Assert.True(mision == null);
    }

    [Fact]
    public void AMissionSpawnerAdvancesOnlyAfterItsWholeBatchAndOnlyOnce()
    {
        Jugador();
        Ajustes.BotSetearMinSpawn = 2;
        Ajustes.BotSetearMaxSpawn = 3;
        // The spawner is untagged; two separate objects carry the "Mision" tag, so the final count
        // shows how many were removed.
        BotSpawn spawn = Objeto("Spawn", new Vector3(0, 0, 100)).AddComponent<BotSpawn>();
        spawn.ParaMision = true;
        spawn.MiSpawn = Host.Prefab(Objeto("Bot"));
        spawn.QueMisionDa = 3;
        Objeto("Primera").tag = "Mision";
        Objeto("Segunda").tag = "Mision";
        Host.Frames(121);
        // Destroying one of the two bots still leaves the mission at 0 after 120 frames.
        Object.Destroy(spawn.MisionSpawns[0]);
        Host.Frames(120);
        Assert.Equal(0, MisionActiva.CualMisionStatic);

        Host.Frame();
        // Once the second bot is gone the mission advances to 3.
        Object.Destroy(spawn.MisionSpawns[1]);
        Host.Frames(121);
        Assert.Equal(3, MisionActiva.CualMisionStatic);
        Host.Frames(363);
        // Of the two tagged objects one remains even after 363 more frames, so finishing the batch
        // removed exactly one.
        Assert.Single(GameObject.FindGameObjectsWithTag("Mision"));
    }

    [Fact]
    public void WithoutAMissionANewAndLargerBatchFollowsWhenAllAreDeadAndWavesAreCounted()
    {
        // The ship starts at z 3000, far from the spawner at z 100.
        GameObject nave = Jugador(new Vector3(0, 0, 3000));
        Ajustes.BotSetearMinSpawn = 1;
        Ajustes.BotSetearMaxSpawn = 2;
        GameObject bot = Host.Prefab(Objeto("Bot"));
        bot.tag = "Bot";
        bot.AddComponent<Vida>().MiVida = 10;
        BotSpawn spawn = Objeto("Spawn", new Vector3(0, 0, 100)).AddComponent<BotSpawn>();
        spawn.MiSpawn = bot;
        spawn.ParaOledas = true;
        // Out of range nothing spawns and no wave is counted.
        Host.Frames(300);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bot"));
        Assert.Equal(0, MostrarOleadas.Oleadas);
        // Moving the ship to the origin yields one bot in a single frame and counts wave 1.
        nave.transform.position = new Vector3();
        Host.Frame();
        GameObject primero = Assert.Single(GameObject.FindGameObjectsWithTag("Bot"));
        Assert.Equal(1, MostrarOleadas.Oleadas);

        // The new range is set before the only bot dies, so the next batch uses it: Limite 3,
        // three bots, and the wave counter goes from 1 to 4.
        Ajustes.BotSetearMinSpawn = 3;
        Ajustes.BotSetearMaxSpawn = 4;
        primero.GetComponent<Vida>().MiVida = 0;
        Host.Frames(600);
        Assert.Equal(3, spawn.Limite);
        Assert.Equal(3, GameObject.FindGameObjectsWithTag("Bot").Length);
        Assert.Equal(4, MostrarOleadas.Oleadas);
    }

    [Fact]
    public void TheHealingZoneHealsEachStepAndAdvancesMissionFive()
    {
        GameObject nave = Jugador(new Vector3(0, 0, -50));
        // Curacion 2 with a trigger sphere of radius 3 at z 5.
        Ajustes.Curacion = 2;
        Mundo("Mundo3");
        GameObject zona = Objeto("Zona", new Vector3(0, 0, 5));
        Esfera(zona, 3, true);
        Curar padre = zona.AddComponent<Curar>();
        padre.IrDialogoPorMision = new int[9];
        padre.IrDialogoPorMision[5] = 40;
        // A child Curar far away at z 500, marked Recibe with MiCurarPadre set, ends up sharing
        // the parent's array (the same reference), not a copy.
        Curar hijo = Objeto("Hija", new Vector3(0, 0, 500), zona.transform).AddComponent<Curar>();
        hijo.Recibe = true;
        hijo.MiCurarPadre = padre;
        MisionActiva.EnviarmeLaMision(5);
        Host.Frames(2);
        Assert.Same(padre.IrDialogoPorMision, hijo.IrDialogoPorMision);

        nave.transform.position = new Vector3(0, 0, 5);
        // Three frames inside the zone take MiVida from 100 to 106, which is 2 per frame times 3.
        // Mission 5 moves to 6, and the dialogue becomes IrDialogoPorMision[5], 40.
        Host.Frames(3);
        Assert.Equal(106f, nave.GetComponent<Vida>().MiVida);
        Assert.Equal(6, MisionActiva.CualMisionStatic);
        Assert.Equal(40, Dialogos.cantidad);
    }

    [Fact]
    public void HealingZonesAdvanceMissionSixOnlyInZoneThree()
    {
        GameObject nave = Jugador(new Vector3(0, 0, -50));
        Mundo("Mundo3");
        GameObject zona = Objeto("Zona", new Vector3(0, 0, 5));
        Esfera(zona, 3, true);
        zona.AddComponent<Curar>().IrDialogoPorMision = new int[9];
        MisionActiva.EnviarmeLaMision(6);
        Host.Frames(2);
        nave.transform.position = new Vector3(0, 0, 5);
        Host.Frames(2);
        // In Mundo3, mission 6 does not advance inside the zone.
        Assert.Equal(6, MisionActiva.CualMisionStatic);

        Vaciar();
        nave = Jugador(new Vector3(0, 0, -50));
        Mundo("Mundo4");
        zona = Objeto("Zona", new Vector3(0, 0, 5));
        Esfera(zona, 3, true);
        // Seven entries, so index 6 holds 41. In Mundo4, entering the zone moves mission 6 to 7
        // and sets the dialogue to that entry.
        zona.AddComponent<Curar>().IrDialogoPorMision = new int[] { 0, 0, 0, 0, 0, 0, 41 };
        MisionActiva.EnviarmeLaMision(6);
        Host.Frames(2);
        nave.transform.position = new Vector3(0, 0, 5);
        Host.Frames(2);
        Assert.Equal(7, MisionActiva.CualMisionStatic);
        Assert.Equal(41, Dialogos.cantidad);
    }
}
