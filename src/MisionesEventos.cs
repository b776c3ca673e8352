/*
 * Chooses where the active mission's objective appears, spawns it inside the current world, and
 * publishes localized "mission zone" and "you are in zone" texts through static strings that
 * MostrarZonaMision copies into UI text. Each frame Update maps MisionActiva.CualMisionStatic to a
 * target zone and the parent world's name to the current zone, then calls the Mision methods tied
 * to that world. A Mision method spawns the prefab whose ObjetosDeMisionStatic index equals the
 * mission number, parents it under the world, and sets the static DetonaMision flag so nothing
 * more spawns until SiguienteMision clears it. Because the flags, texts and arrays are static,
 * every instance shares them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MisionesEventos : MonoBehaviour
{
    public GameObject MiMundo;
    /// <summary>
    /// Static, so one firing is allowed per mission across all instances; it is set by the Mision
    /// methods when they act and cleared only by SiguienteMision.
    /// </summary>
    public static bool DetonaMision;
    public GameObject[] ObjetosDeMision;
    /// <summary>
    /// Indices are mission numbers, so slot 0 is never spawned here and the array needs at least
    /// nine entries for mission 8 to spawn.
    /// </summary>
    public static GameObject[] ObjetosDeMisionStatic;
    public GameObject Instanteado;
    /// <summary>
    /// Result of the latest downward Linecast, kept between calls so Mision8 can reuse a hit found
    /// earlier by another Mision method.
    /// </summary>
    public RaycastHit MiRay;
    public Vector3 RayPosicion;
    /// <summary>
    /// Target-zone text for the active mission; reset to a single space at the start of each
    /// Update, so it shows blank when no mission 1 to 8 is active.
    /// </summary>
    public static string MiMisionZona;
    public static string MiZona;
    /// <summary>
    /// Element 0 holds the active mission's target zone and element 1 the current world's zone; for
    /// example mission 1 gives [0] = 3 and Mundo4 gives [1] = 3, so the two agree when the player
    /// is in the right world.
    /// </summary>
    public static int[] MundoMasMision;
    public static bool Cargo;
    /// <summary>
    /// Records which spawn path fired: "HOT" plus the mission number (e.g. "HOT2") for a direct
    /// spawn, or "ELSE" when the downward probe missed.
    /// </summary>
    public string Spawneo;
    /// <summary>
    /// Digit of the current world's prefab, which can differ from its zone number: Mundo3 is zone 4
    /// and Mundo4 is zone 3.
    /// </summary>
    public static int MundoCargar;
    /// <summary>
    /// Half-width of the square in which the probing missions pick random x and z, so probes fall
    /// within [-10000, 10000] by default.
    /// </summary>
    public float DR = 10000;
    // Start is called before the first frame update
    void Start()
    {
        // Cargo is static, so only the first instance to start copies its inspector array into the
        // static one; later instances, such as cloned worlds, reuse that array and their own
        // ObjetosDeMision is ignored.
        if (!Cargo)
        {
            ObjetosDeMisionStatic = ObjetosDeMision;
            Cargo = true;
        }

        // Reallocated on every Start, so both zone numbers read 0 until the next Update fills
        // them.
        MundoMasMision = new int[2];
        // Needs a MundoPortales on this object or a parent; without one this line throws.
        MiMundo = GetComponentInParent<MundoPortales>().gameObject;
    }

    // Update is called once per frame
    void Update()
    {
        MiMisionZona = " ";
        // Missions 1 to 8 each map to a target zone; idioma 0 gives Spanish text and 1 English,
        // while any other value leaves the blank set above but still stores the zone number.
        if (MisionActiva.CualMisionStatic == 1)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-3";
            }else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-3";
            }
            
            MundoMasMision[0] = 3;
        }if (MisionActiva.CualMisionStatic == 2)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-2";
            }
           
            else if (DialogosySonidos.idioma == 1)
                {
                MiMisionZona = "Mission in\nZone 0-2";
            }
            MundoMasMision[0] = 2;
        }if (MisionActiva.CualMisionStatic == 3)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-2";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-2";
            }
            MundoMasMision[0] = 2;
        }
        if (MisionActiva.CualMisionStatic == 4)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-4";
            }

            else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-4";
            }
            MundoMasMision[0] = 4;
        }
        if (MisionActiva.CualMisionStatic == 5)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-4";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-4";
            }
            MundoMasMision[0] = 4;
        }
        if (MisionActiva.CualMisionStatic == 6)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-3";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-3";
            }
            MundoMasMision[0] = 3;
        }
        if (MisionActiva.CualMisionStatic == 7)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-5";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-5";
            }
            MundoMasMision[0] = 5;
        }
        if (MisionActiva.CualMisionStatic == 8)
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiMisionZona = "Mision en\nZona 0-3";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiMisionZona = "Mission in\nZone 0-3";
            }
            MundoMasMision[0] = 3;
        }
        // Names are matched with and without "(Clone)" because Instantiate appends that suffix, as
        // happens when Nave loads a world from "PREFABs/Mundo" plus its number.
        if (MiMundo.name== ("Mundo5")|| MiMundo.name == ("Mundo5(Clone)"))
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiZona = "Estas en\nZona 0-5 (PULSAR i-144)";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiZona = "You are in\nZone 0-5 (PULSAR i-144)";
            }
           
            MundoMasMision[1] = 5;
            MundoCargar = 5;
            // Called every frame while in this world, which is what makes Mision7's health drain
            // continuous.
            Mision7();
        }
        if (MiMundo.name == ("Mundo4") || MiMundo.name == ("Mundo4(Clone)"))
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiZona = "Estas en\nZona 0-3 (JUSTICA)";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiZona = "You are in\nZone 0-3 (JUSTICA)";
            }
           
            MundoMasMision[1] = 3;
            MundoCargar = 4;
            // Mundo4 hosts missions 1 and 8, both targeting zone 3; each method checks the mission
            // number itself, so only the matching one acts.
            Mision1();
            Mision8();
        }
        if (MiMundo.name == ("Mundo3") || MiMundo.name == ("Mundo3(Clone)"))
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiZona = "Estas en\nZona 0-4 (TECNOCRATICA)";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiZona = "You are in\nZone 0-4 (TECHNOCRATICA)";
            }
            
            MundoMasMision[1] = 4;
            MundoCargar = 3;
            // Mundo3 is zone 4; Mision4 spawns beside the player instead of probing the ground.
            Mision4();
        }
        if (MiMundo.name == ("Mundo2") || MiMundo.name == ("Mundo2(Clone)"))
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiZona = "Estas en\nZona 0-2 (MARTE)";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiZona = "You are in\nZone 0-2 (MARS)";
            }

            
            MundoMasMision[1] = 2;
            MundoCargar = 2;
            Mision2();
            // Missions 2 and 3 both target zone 2, and each method acts only for its own number.
            Mision3();

        }
        if (MiMundo.name == ("Mundo1") || MiMundo.name == ("Mundo1(Clone)"))
        {
            if (DialogosySonidos.idioma==0)
            {
                MiZona = "Estas en\nZona 0-1 (TIERRA)";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiZona = "You are in\nZone 0-1 (EARTH)";
            }
            
            MundoMasMision[1] = 1;
            // Mundo1 and Mundo0 set zone texts and numbers but start no mission spawn.
            MundoCargar = 1;
        }
        if (MiMundo.name == ("Mundo0") || MiMundo.name == ("Mundo0(Clone)"))
        {
            if (DialogosySonidos.idioma == 0)
            {
                MiZona = "Estas en\nZona 0-0 (TIRANICA)";
            }
            else if (DialogosySonidos.idioma == 1)
            {
                MiZona = "You are in\nZone 0-0 (TIRANICA)";
            }
           
            MundoMasMision[1] = 0;
            MundoCargar = 0;
        }
    }
    /// <summary>
    /// Moves this object to a random point 20000 units high and casts a line straight down to y =
    /// -5000 to find ground inside the world.
    /// </summary>
    public void Mision1()
    {
        if (MisionActiva.CualMisionStatic == 1 && !DetonaMision)
        {
            transform.position = new Vector3(Random.Range(-DR, DR), 20000, Random.Range(-DR, DR));
            if (Physics.Linecast(transform.position, new Vector3(transform.position.x,-5000, transform.position.z), out MiRay))
            {
                // On a hit the objective goes 2000 units above the hit point, e.g. ground at (120,
                // 350, -40) gives (120, 2350, -40).
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], MiRay.point + new Vector3(0, 2000, 0), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                // Parenting under the world means destroying the world, as Nave does when loading
                // a save, also destroys the objective.
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "HOT"+1;
            }
            else 
            {
                // On a miss it goes 15000 below the probe with a random horizontal offset, e.g.
                // probe (300, 20000, -700) minus (4000, 15000, -2000) gives (-3700, 5000, 1300).
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], transform.position-new Vector3(Random.Range(-10000, 10000),15000,Random.Range(-10000, 10000)), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "ELSE";
            }
            
            RayPosicion = MiRay.point;
            // Set after either branch, so a miss still counts as the mission's one spawn.
            DetonaMision = true;
        }
    }
    /// <summary>
    /// Same probe-and-spawn routine as Mision1, for mission 2.
    /// </summary>
    public void Mision2()
    {
        if (MisionActiva.CualMisionStatic == 2 && !DetonaMision)
        {
            transform.position = new Vector3(Random.Range(-DR, DR), 20000, Random.Range(-DR, DR));
            if (Physics.Linecast(transform.position, new Vector3(transform.position.x, -5000, transform.position.z), out MiRay))
            {
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], MiRay.point + new Vector3(0, 2000, 0), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "HOT" + 2;

            }
            else
            {
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], transform.position - new Vector3(Random.Range(-10000, 10000), 15000, Random.Range(-10000, 10000)), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "ELSE";
            }
            
            RayPosicion = MiRay.point;
            DetonaMision = true;
        }
    }
    /// <summary>
    /// Same probe-and-spawn routine as Mision1, for mission 3.
    /// </summary>
    public void Mision3()
    {
        if (MisionActiva.CualMisionStatic == 3 && !DetonaMision)
        {
            transform.position = new Vector3(Random.Range(-DR,DR), 20000, Random.Range(-DR, DR));
            if (Physics.Linecast(transform.position, new Vector3(transform.position.x, -5000, transform.position.z), out MiRay))
            {
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], MiRay.point + new Vector3(0, 2000, 0), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "HOT" + 3;
            }
            else
            {
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], transform.position - new Vector3(Random.Range(-10000, 10000), 15000, Random.Range(-10000, 10000)), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "ELSE";
            }
            
            RayPosicion = MiRay.point;
            DetonaMision = true;
        }
    }
    public void Mision4()
    {
        if (MisionActiva.CualMisionStatic == 4 && !DetonaMision)
        {
            // Offsets 5 to 50 units in positive x and z only, at the player's height, so
            // PlayerStatico.Player1 must already be set.
            transform.position = PlayerStatico.Player1.transform.position + new Vector3(Random.Range(5f, 50), 0f, Random.Range(5f, 50));
            Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], transform.position, ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
            Instanteado.transform.parent = MiMundo.transform;
            Spawneo = "HOT" + 4;
            DetonaMision = true;
        }
    }
    /// <summary>
    /// Marks mission 5 as fired without spawning anything.
    /// </summary>
    public void Mision5()
    {
        if (MisionActiva.CualMisionStatic == 5 && !DetonaMision)
        {
           DetonaMision = true;
        }
    }
    public void Mision6()
    {
        if (MisionActiva.CualMisionStatic == 6 && !DetonaMision)
        {
            
            DetonaMision = true;
        }
    }
    public void Mision7()
    {
        if (MisionActiva.CualMisionStatic == 7)
        {
            // Runs on every call, so at 60 frames per second the player's Vida.MiVida drops by
            // about 0.06 per second while in Mundo5.
            PlayerStatico.Player1.GetComponent<Vida>().MiVida -= 0.001f;
            if (!DetonaMision)
            {
                // Spawns at wherever this object currently stands, since no probe or move happens
                // for this mission.
                Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], transform.position, ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
                Instanteado.transform.parent = MiMundo.transform;
                Spawneo = "HOT" + 7;
                DetonaMision = true;
            }
            

        }
    }
    public void Mision8()
    {
        if (MisionActiva.CualMisionStatic == 8 && !DetonaMision)
        {
            // Uses MiRay from an earlier Linecast that hit; if none did, probes as Mision1 does.
            if (MiRay.collider == null)
            {
                transform.position = new Vector3(Random.Range(-DR, DR), 20000, Random.Range(-DR, DR));
                Physics.Linecast(transform.position, new Vector3(transform.position.x, -5000, transform.position.z), out MiRay);
            }
            // Unlike the other probing missions there is no 2000-unit lift; the objective sits
            // directly on the hit point.
            Instanteado = Instantiate(ObjetosDeMisionStatic[MisionActiva.CualMisionStatic], MiRay.point + new Vector3(0, 0, 0), ObjetosDeMisionStatic[MisionActiva.CualMisionStatic].transform.rotation);
            Instanteado.transform.parent = MiMundo.transform;
            Spawneo = "HOT" + 8;
            DetonaMision = true;
        }
    }
    /// <summary>
    /// Advances to a mission: stores its number, raises MisionActiva.OrdenMaxima and clears
    /// DetonaMision so the matching Mision method can spawn on its next call.
    /// </summary>
    public static void SiguienteMision(int NumeroDeMision)
    {
        MisionActiva.CualMisionStatic = NumeroDeMision;
        MisionActiva.OrdenMaxima = true;
        DetonaMision = false;
    }
}
