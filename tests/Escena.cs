using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene, with the scripts' statics at their defaults and saves going to
/// a folder of its own; the helpers build the scene pieces that many tests need.
/// </summary>
public abstract class Escena : IDisposable
{
    protected readonly string Carpeta = Path.Combine(Path.GetTempPath(), "nave-tests-" + Guid.NewGuid());
    protected Nave Nave;
    protected DialogosySonidos Dialogos;
    protected SetearCuracion Ajustes;
    protected CamaraRayCast Rayo;
    readonly StringWriter errores = new StringWriter();

    protected Escena()
    {
        Directory.CreateDirectory(Carpeta);
        Application.persistentDataPath = Carpeta;
        Console.SetError(errores);
        Vaciar();
    }

    /// <summary>A script that threw, which the host writes to the error output, fails the test.</summary>
    public void Dispose()
    {
        Host.Clear();
        Directory.Delete(Carpeta, true);
        Assert.Equal("", errores.ToString());
    }

    /// <summary>Empties the scene and sets every static of the scripts back to its default.</summary>
    protected static void Vaciar()
    {
        Host.Clear();
        foreach (Type t in typeof(Nave).Assembly.GetTypes())
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsLiteral && !f.IsInitOnly) { f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null); }
            }
        }
    }

    protected static GameObject Objeto(string nombre, Vector3 posicion = new Vector3(), Transform padre = null)
    {
        GameObject go = new GameObject(nombre);
        go.transform.parent = padre;
        go.transform.position = posicion;
        return go;
    }

    protected static Collider Esfera(GameObject go, float radio, bool trigger = false)
    {
        Collider c = go.AddComponent<Collider>();
        c.radius = radio;
        c.isTrigger = trigger;
        return c;
    }

    protected static AudioClip Clip(string nombre, float segundos = 0.1f)
    {
        return new AudioClip { name = nombre, length = segundos };
    }

    /// <summary>
    /// The camera at the origin looking along +Z, the dialogue box (164 lines in each language, a clip
    /// and a portrait each), the settings object (after the dialogue box, so that a loaded line plays over
    /// line 0), and the ship in front of the camera.
    /// </summary>
    protected GameObject Jugador(Vector3 posicion = new Vector3())
    {
        GameObject camara = Objeto("Camara");
        camara.tag = "MainCamera";
        camara.AddComponent<Camera>();
        camara.AddComponent<Taping>();
        Rayo = camara.AddComponent<CamaraRayCast>();
        Rayo.MiLayerMask.value = 1 << 8;

        GameObject caja = Objeto("Dialogos");
        caja.AddComponent<Text>();
        Dialogos = caja.AddComponent<DialogosySonidos>();
        Dialogos.MiBoton = Objeto("Boton", new Vector3(), caja.transform).AddComponent<Button>();
        Dialogos.volumen = 1;
        Dialogos.MisDialogos = new string[164];
        Dialogos.MisDialogosIngles = new string[164];
        Dialogos.MisAudios = new AudioClip[164];
        Dialogos.MisAudiosIngles = new AudioClip[164];
        Dialogos.MisPersonajes = new Sprite[164];
        for (int i = 0; i < 164; i++)
        {
            Dialogos.MisDialogos[i] = "linea " + i;
            Dialogos.MisDialogosIngles[i] = "line " + i;
            Dialogos.MisAudios[i] = Clip("voz" + i);
            Dialogos.MisAudiosIngles[i] = Clip("voice" + i);
            Dialogos.MisPersonajes[i] = new Sprite();
        }

        GameObject ajustes = Objeto("Ajustes");
        Ajustes = ajustes.AddComponent<SetearCuracion>();
        ajustes.AddComponent<MisionActiva>();
        ajustes.AddComponent<GuardarCargar>();

        GameObject nave = Objeto("Nave", posicion);
        Nave = nave.AddComponent<Nave>();
        nave.AddComponent<PlayerStatico>();
        nave.AddComponent<Vida>().MiVida = 100;
        nave.AddComponent<Rigidbody>();
        Esfera(nave, 0.5f);
        nave.AddComponent<AudioSource>();
        nave.AddComponent<RecopilarParaGuardado>();
        return nave;
    }

    /// <summary>A world named nombre, tagged "Mundo", with its missions on a child and a wide ground 10 below.</summary>
    protected static GameObject Mundo(string nombre, GameObject[] objetosDeMision = null)
    {
        GameObject mundo = Objeto(nombre);
        mundo.tag = "Mundo";
        mundo.AddComponent<MundoPortales>();
        Objeto("Misiones", new Vector3(), mundo.transform).AddComponent<MisionesEventos>().ObjetosDeMision = objetosDeMision ?? new GameObject[9];
        Esfera(Objeto("Suelo", new Vector3(0, -100010, 0), mundo.transform), 100000);
        return mundo;
    }

    protected static Vector3 Adelante(Transform t) { return t.rotation * new Vector3(0, 0, 1); }

    protected static void Cerca(Vector3 esperado, Vector3 real, float margen = 0.01f)
    {
        Assert.True(Vector3.Distance(esperado, real) < margen, "expected " + esperado + ", got " + real);
    }
}
