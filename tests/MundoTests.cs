/*
 * Tests world-level behaviour. Plains are built and removed per cell depending on player distance.
 * A world sets the sky, sun and fog. A spawned portal carries the ship to the world it names.
 * Toggles switch post-processing or show a panel. ListaParaLine threads a looping line through
 * objects tagged "Punto". Prefabs are made available by path through Host.Register, and each test
 * advances time with Host frames before checking the results.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Xunit;

public class MundoTests : Escena
{
    [Fact]
    public void PlainsRegisterWithCellsThatBuildThemNearThePlayerAndRemoveThemAfter()
    {
        GameObject nave = Jugador();
        GameObject mundo = Mundo("Mundo1");
        for (int i = 1; i <= 5; i++)
        {
            // Five plain prefabs, each with a tree child at local y 7, registered under
            // "PREFABs/Planicie" + i so a cell can load any of them by that path.
            GameObject planicie = Host.Prefab(Objeto("Planicie" + i));
            GameObject arbol = Objeto("Arbol", new Vector3(0, 7, 0), planicie.transform);
            arbol.tag = "Arbol";
            arbol.AddComponent<PosicionRandom>();
            Host.Register("PREFABs/Planicie" + i, planicie);
        }
        PosicionRandomEstatico rangos = Objeto("Rangos").AddComponent<PosicionRandomEstatico>();
        rangos.RxArbolPosicion = 100;
        rangos.RzArbolPosicion = 200;
        GameObject zona = Objeto("ZonaArbol", new Vector3(), mundo.transform);
        zona.SetActive(false);
        GameObject celda = Objeto("Celda", new Vector3(), zona.transform);
        DataCelda data = celda.AddComponent<DataCelda>();
        // MisMontañas has two slots; after the first frame they hold the planes at 1000 and 3000,
        // not the one at 50000, although CantidadPlanicies counts all three.
        data.MisMontañas = new Vector3[2];
        celda.AddComponent<PlaniciarInstantea>().RecargarPlanicies = true;
        CeldaDistanciaJugador distancia = celda.AddComponent<CeldaDistanciaJugador>();
        Objeto("Celdas", new Vector3(), mundo.transform).AddComponent<GuardarCeldas>().Celdas = new[] { celda };
        foreach (float x in new[] { 1000f, 3000f, 50000f }) { Objeto("Plano", new Vector3(x, 0, 0), mundo.transform).AddComponent<Consulta>(); }
        Objeto("Arboles", new Vector3(), mundo.transform).AddComponent<ActivarArbolZona>().MisArbolZonas = new[] { zona };
        Host.Frame();
        Assert.Equal(3, GuardarCeldas.CantidadPlanicies);
        Assert.Equal(new[] { new Vector3(1000, 0, 0), new Vector3(3000, 0, 0) }, data.MisMontañas);

        // The tree zone is inactive until 240 frames have passed; 62 more frames build two plains.
        Host.Frames(240);
        Assert.True(zona.activeSelf);
        Host.Frames(62);
        Assert.Equal(2, GuardarCeldas.MisSpawns);
        // Cloned so the references survive after the cell clears the plains it built.
        GameObject[] hechas = (GameObject[])distancia.Instanteados.Clone();
        Assert.Equal(new Vector3(3000, 0, 0), hechas[1].transform.position);
        // The name may match any of the five prefabs, since which plain is built is not fixed.
        Assert.Matches("^Planicie[1-5]\\(Clone\\)$", hechas[1].name);
        Host.Frame();
        GameObject[] arboles = GameObject.FindGameObjectsWithTag("Arbol");
        Assert.Equal(2, arboles.Length);
        // Each tree keeps y 7 and gets a nonzero x within ±100 and a z within ±200, the ranges set
        // on rangos.
        foreach (GameObject arbol in arboles)
        {
            Assert.Equal(7f, arbol.transform.localPosition.y);
            Assert.InRange(arbol.transform.localPosition.x, -100f, 100f);
            Assert.InRange(arbol.transform.localPosition.z, -200f, 200f);
            Assert.NotEqual(0f, arbol.transform.localPosition.x);
        }

        // With the limit at 4000 and the ship at x -2000, the plain at 3000 is 5000 away and is
        // removed, while the one at 1000 is 3000 away and stays.
        distancia.limiteDistanciaInstanteo = 4000;
        nave.transform.position = new Vector3(-2000, 0, 0);
        Host.Frames(61);
        Assert.True(hechas[1] == null);
        Assert.False(hechas[0] == null);
        Assert.Equal(1, GuardarCeldas.MisSpawns);

        // At z 20000 both plains are beyond the limit; the last one goes in a single frame. After
        // 241 more frames the tree zone is inactive again.
        nave.transform.position = new Vector3(0, 0, 20000);
        Host.Frame();
        Assert.True(hechas[0] == null);
        Assert.Equal(0, GuardarCeldas.MisSpawns);
        Host.Frames(241);
        Assert.False(zona.activeSelf);
    }

    [Fact]
    public void AWorldSetsItsSkyAndItsPortalTakesTheShipToTheNextWorld()
    {
        Jugador();
        Light sol = Objeto("Sol").AddComponent<Light>();
        GameObject portal = Host.Prefab(Objeto("Portal"));
        portal.tag = "Portal";
        // Portal prefab with a trigger sphere of radius 2.
        Esfera(portal, 2, true);
        portal.AddComponent<Teleport>();
        GameObject mundo = Host.Prefab(Mundo("Mundo1"));
        MundoPortales cielo = mundo.GetComponent<MundoPortales>();
        cielo.MiSky = new Material();
        cielo.Sol = sol;
        cielo.Niebla = true;
        cielo.ColorNiebla = Color.red;
        GameObject puerta = Objeto("Puerta", new Vector3(0, 0, 50), mundo.transform);
        SpawnEstructuras spawner = puerta.AddComponent<SpawnEstructuras>();
        spawner.MiSpawn = portal;
        PortalComunicador comunicador = puerta.AddComponent<PortalComunicador>();
        comunicador.Desde = mundo;
        comunicador.HaciaDonde = 2;
        comunicador.MiSpawner = spawner;
        Host.Register("PREFABs/Mundo2", Host.Prefab(Mundo("Mundo2")));
        // The sky values are asserted after instancing the prefab. The portal's Desde must be this
        // copy rather than the prefab, and it sits under Puerta inside the copy.
        GameObject copia = Object.Instantiate(mundo);
        Host.Frames(3);
        Assert.Same(cielo.MiSky, RenderSettings.skybox);
        Assert.Same(sol, RenderSettings.sun);
        Assert.True(RenderSettings.fog);
        Assert.Equal(Color.red, RenderSettings.fogColor);
        Teleport teleport = GameObject.FindGameObjectWithTag("Portal").GetComponent<Teleport>();
        Assert.Equal(2, teleport.ParaDonde);
        Assert.Same(copia, teleport.Desde);
        Assert.Same(copia.transform, teleport.transform.parent.parent);

        // Holding W flies the ship from the origin toward the portal at z 50. Up to 200 frames are
        // allowed for the copy to be destroyed, after which only the registered Mundo2 clone is
        // left.
        Host.Hold(KeyCode.W);
        for (int i = 0; i < 200 && copia != null; i++) { Host.Frame(); }
        Assert.True(copia == null);
        Assert.Equal("Mundo2(Clone)", Assert.Single(GameObject.FindGameObjectsWithTag("Mundo")).name);
    }

    [Fact]
    public void TheToggleSwitchesPostProcessingOrShowsAndHidesItsObject()
    {
        GameObject post = Objeto("Post");
        post.AddComponent<PostProParaTodos>();
        PostProcessingBehaviour efecto = post.AddComponent<PostProcessingBehaviour>();
        Toggle hd = Objeto("HD").AddComponent<Toggle>();
        hd.isOn = false;
        hd.gameObject.AddComponent<HDGrafics>();
        Toggle botones = Objeto("Botones").AddComponent<Toggle>();
        HDGrafics paraBotones = botones.gameObject.AddComponent<HDGrafics>();
        paraBotones.ParaBotones = true;
        paraBotones.MiGo = Objeto("Panel");
        paraBotones.MiGo.SetActive(false);
        // With hd off the effect is disabled. The panel, hidden beforehand, is active while
        // botones keeps its starting isOn.
        Host.Frame();
        Assert.False(efecto.enabled);
        Assert.True(paraBotones.MiGo.activeSelf);

        hd.isOn = true;
        botones.isOn = false;
        Host.Frame();
        Assert.True(efecto.enabled);
        Assert.False(paraBotones.MiGo.activeSelf);
    }

    [Fact]
    public void TheLineLoopsThroughTheTaggedObjectsAndCanBeReloadedOrCleared()
    {
        LineRenderer linea = Objeto("Linea").AddComponent<LineRenderer>();
        linea.gameObject.AddComponent<ListaParaLine>();
        // The line object runs a frame before any points exist. Points added afterwards still
        // appear one frame later, in creation order, as a loop.
        Host.Frame();
        GameObject[] puntos = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            puntos[i] = Objeto("Punto", new Vector3(i * 10, 0, 0));
            puntos[i].tag = "Punto";
            puntos[i].AddComponent<AlaLinea>();
        }
        Host.Frame();
        Assert.True(linea.loop);
        Assert.Equal(3, linea.positionCount);
        for (int i = 0; i < 3; i++) { Assert.Equal(puntos[i].transform.position, linea.GetPosition(i)); }

        puntos[2].transform.position = new Vector3(5, 5, 5);
        // After puntos[2] moves, reloading from it makes its new position the first in the line.
        ListaParaLine.RecargaLines(puntos[2]);
        Host.Frame();
        Assert.Equal(new Vector3(5, 5, 5), linea.GetPosition(0));

        ListaParaLine.LimpiarLines();
        Host.Frame();
        Assert.Equal(0, linea.positionCount);
    }
}
