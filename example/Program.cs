// The start: plays the part of Unity, the game's host, for one small scene built from the game's own
// scripts with the stand-in in stubs/. It runs a fixed number of frames with scripted input and prints
// what the HUD shows. A second run continues the game that the first one saved.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static GameObject Objeto(string nombre, Vector3 posicion = new Vector3(), Transform padre = null)
    {
        GameObject go = new GameObject(nombre);
        go.transform.parent = padre;
        go.transform.position = posicion;
        return go;
    }

    static void Main()
    {
        // The dialogue box: ten lines in each language, with blank placeholder voices.
        GameObject caja = Objeto("Dialogos");
        Text linea = caja.AddComponent<Text>();
        DialogosySonidos dialogos = caja.AddComponent<DialogosySonidos>();
        dialogos.MiBoton = Objeto("Siguiente", new Vector3(), caja.transform).AddComponent<Button>();
        dialogos.volumen = 1;
        dialogos.MisDialogos = new string[10];
        dialogos.MisDialogosIngles = new string[10];
        dialogos.MisAudios = new AudioClip[10];
        dialogos.MisAudiosIngles = new AudioClip[10];
        dialogos.MisPersonajes = new Sprite[10];
        for (int i = 0; i < 10; i++)
        {
            dialogos.MisDialogos[i] = "Linea " + i + " del capitan";
            dialogos.MisDialogosIngles[i] = "Captain's line " + i;
            dialogos.MisAudios[i] = new AudioClip { name = "voz" + i, length = 0.5f };
            dialogos.MisAudiosIngles[i] = new AudioClip { name = "voice" + i, length = 0.5f };
        }

        // The settings object, after the dialogue box, so that a saved line plays over line 0.
        GameObject ajustes = Objeto("Ajustes");
        SetearCuracion curacion = ajustes.AddComponent<SetearCuracion>();
        curacion.Curacion = 0.1f;
        curacion.BotSetearMinSpawn = 2;
        curacion.BotSetearMaxSpawn = 5;
        ajustes.AddComponent<MisionActiva>();
        ajustes.AddComponent<GuardarCargar>();

        GameObject camara = Objeto("Main Camera", new Vector3(0, 5, -20));
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        camara.AddComponent<Taping>();
        camara.AddComponent<CamaraRayCast>().MiLayerMask.value = 1 << 8;

        GameObject nave = Objeto("Nave");
        nave.AddComponent<Nave>();
        nave.AddComponent<PlayerStatico>();
        nave.AddComponent<Vida>().MiVida = 100;
        nave.AddComponent<Rigidbody>();
        nave.AddComponent<Collider>();
        nave.AddComponent<AudioSource>();
        nave.AddComponent<RecopilarParaGuardado>();

        Text zona = Objeto("Zona").AddComponent<Text>();
        zona.gameObject.AddComponent<MostrarZonaMision>();
        Text mision = Objeto("Mision").AddComponent<Text>();
        mision.gameObject.AddComponent<MostrarZonaMision>().ParaMision = true;
        Text vz = Objeto("Vz").AddComponent<Text>();
        vz.gameObject.AddComponent<CanvasOrientacion>().Vz = true;

        // The world, Mundo4, as a prefab that Resources also hands out for a saved game; the scene
        // holds a copy. Its mission objects are prefabs too, and the ground lies below.
        GameObject mundo = Host.Prefab(Objeto("Mundo4"));
        mundo.tag = "Mundo";
        mundo.AddComponent<MundoPortales>();
        GameObject[] objetosDeMision = new GameObject[9];
        for (int i = 1; i < 9; i++)
        {
            objetosDeMision[i] = Host.Prefab(Objeto("Objetivo" + i));
            objetosDeMision[i].tag = "Mision";
        }
        Objeto("Misiones", new Vector3(), mundo.transform).AddComponent<MisionesEventos>().ObjetosDeMision = objetosDeMision;
        Objeto("Suelo", new Vector3(0, -100010, 0), mundo.transform).AddComponent<Collider>().radius = 100000;
        Host.Register("PREFABs/Mundo4", mundo);
        UnityEngine.Object.Instantiate(mundo).name = "Mundo4";

        Host.Hold(KeyCode.W);
        for (int cuadro = 1; cuadro <= 600; cuadro++)
        {
            if (cuadro == 200) { Host.Release(KeyCode.W); }
            // The next button, clicked while it can be, until mission 1 starts.
            if (cuadro % 30 == 0 && MisionActiva.CualMisionStatic < 1 && dialogos.MiBoton.interactable)
            {
                dialogos.ReproducirMas();
                dialogos.DetonadorDeMisiones();
            }
            if (cuadro == 450)
            {
                Input.mousePosition = new Vector3(960, 540, 0);
                Host.Hold(KeyCode.Mouse0);
            }
            if (cuadro == 453) { Host.Release(KeyCode.Mouse0); }
            Host.Frame();
            if (cuadro % 100 == 0)
            {
                Console.WriteLine("frame " + cuadro + " | " + zona.text.Replace("\n", " ") + " | " + mision.text.Replace("\n", " ") + " | " + linea.text + " | " + vz.text);
            }
        }
        Console.WriteLine("save file: " + Path.Combine(Application.persistentDataPath, "savedGames.gd"));
    }
}
