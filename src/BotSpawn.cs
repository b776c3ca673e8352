/*
 * Spawns copies of MiSpawn one at a time at this object while the player is close, up to Limite
 * per batch, and keeps each one in MisionSpawns. In mission mode a finished batch (all spawned,
 * all destroyed) advances the mission, plays a dialogue and destroys an object tagged "Mision".
 * Outside mission mode a finished batch rolls a new Limite and spawning starts over. Update drives
 * both paths on 121-frame timers and counts live spawns before each completion check.
 */
using UnityEngine;

public class BotSpawn : MonoBehaviour {

    public int Cool;
    /// <summary>
    /// Spawns made in the current batch; it is also the next index into MisionSpawns and
    /// DiferentesPosiciones, so with DiferentesLugares set DiferentesPosiciones needs at least
    /// Limite entries.
    /// </summary>
    public int cantidad;
    public bool DefinirSpawn;
    /// <summary>
    /// Batch size, rolled in Start unless DefinirSpawn keeps the Inspector value.
    /// </summary>
    public int Limite;
    public GameObject MiSpawn;
    public GameObject Spawneado;
    public float DistanciaDelPlayer;
    public bool ParaMision;
    /// <summary>
    /// Holds each spawn in order; a destroyed one reads as null, which is how live spawns are
    /// counted.
    /// </summary>
    public GameObject[] MisionSpawns;
    public int MisionVivos;
    public int MisionCoolVivos;
    public bool HaySpawn;
    public int QueMisionDa;
    public int EnMuerteDialogoSacar;
    public bool SacaDialogos;
    public int DialogoSacar;

    public bool RecargaSpawn;
    public bool RecargaHaySpawn;
    public int RecargaCool;

    public bool DiferentesLugares;
    public Vector3[] DiferentesPosiciones;

    public bool ParaOledas;

    public bool SpawnFuera;

    public float DistancaParaSpawn = 500f;
    public float MisionDistanciaParaSpawn = 5000f;

	// Use this for initialization
	void Start () {

        // Random.Range with int bounds excludes the maximum, so bounds 2 and 5 give 2, 3 or 4.
        if (!DefinirSpawn) { Limite = Random.Range(SetearCuracion.BotSetearMinSpawnStatic,SetearCuracion.BotSetearMaxSpawnStatic); }

        // Must follow the Limite roll so every spawn in the batch has a slot.
        MisionSpawns = new GameObject[Limite];
	}
	
	// Update is called once per frame
	void Update () {
        if (ParaMision)
        {
            SpawnConMision();
            ParaDialogos();
        }

        if (!ParaMision)
        {
            SpawnNoMision();
            if (RecargaSpawn)
            {

            }
        }

        if (RecargaHaySpawn)
        {
            RecargaCool++;
            // The refill check runs every 121 frames.
            if (RecargaCool > 120)
            {
                RecargaTodosMuertos();
                RecargaComprobarMision();
                RecargaCool = 0;
            }
        }

        if (HaySpawn)
        {
            MisionCoolVivos ++;
            if(MisionCoolVivos > 120)
            {
                // Fills MisionVivos, which ComprobarMision reads, so this call must come first.
                TodosMuertos();
                // Mission advances only once the whole batch is spawned and every spawn destroyed.
                ComprobarMision(QueMisionDa);
                MisionCoolVivos = 0;
            }
        }
	}

    void SpawnNoMision()
    {
        if(cantidad < Limite)
        {
            Cool ++;
            if (Cool > 120)
            {
                DistanciaDelPlayer = Funciones.SacaDistancia(PlayerStatico.Player1.transform.position, gameObject.transform.position);

                // Out of range, Cool is not reset and stays above 120, so a spawn happens on the
                // first frame the player comes within range.
                if (DistanciaDelPlayer < DistancaParaSpawn)
                {
                    if (ParaOledas) { MostrarOleadas.Oleadas++; }
                    if(MiSpawn != null)
                    {
                        Spawneado = Instantiate(MiSpawn, transform.position, transform.rotation);
                        MisionSpawns[cantidad] = Spawneado;
                        // Set while the spawn has no parent, so the value acts as a world
                        // position, and assigning transform.parent afterwards keeps it.
                        if (DiferentesLugares) { Spawneado.transform.localPosition = DiferentesPosiciones[cantidad]; }
                        // Turns on the refill checks in Update for the non-mission path.
                        RecargaHaySpawn = true;
                        if (!SpawnFuera)
                        {
                            Spawneado.transform.parent = gameObject.transform;
                        } else if (SpawnFuera)
                        {
                            // SpawnFuera parents the spawn to the enclosing MundoPortales object
                            // instead of this spawner.
                            Spawneado.transform.parent = gameObject.GetComponentInParent<MundoPortales>().gameObject.transform;
                        }
                    }

                    // cantidad advances even when MiSpawn is null, so a batch still ends after
                    // Limite attempts and its empty slots count as dead.
                    cantidad++;
                    Cool = 0;
                }
            }
        }
    }

    void SpawnConMision()
    {
        if (cantidad < Limite)
        {
            Cool++;
            if (Cool > 120)
            {
                DistanciaDelPlayer = Funciones.SacaDistancia(PlayerStatico.Player1.transform.position, gameObject.transform.position);
                
                // Mission spawns use the wider MisionDistanciaParaSpawn, 5000 by default against
                // 500.
                if (DistanciaDelPlayer < MisionDistanciaParaSpawn)
                {
                    if (MiSpawn != null)
                    {
                        Spawneado = Instantiate(MiSpawn, transform.position, transform.rotation);
                        MisionSpawns[cantidad] = Spawneado;
                        if (DiferentesLugares) { Spawneado.transform.localPosition = DiferentesPosiciones[cantidad]; }
                        // HaySpawn makes Update start the mission completion checks.
                        HaySpawn = true;

                        if (!SpawnFuera)
                        {
                            Spawneado.transform.parent = gameObject.transform;
                        }
                        else if (SpawnFuera)
                        {
                            Spawneado.transform.parent = gameObject.GetComponentInParent<MundoPortales>().gameObject.transform;
                        }
                    }
                    cantidad++;
                    Cool = 0;
                }
            }
        }
    }

    void ParaDialogos()
    {
        if (SacaDialogos)
        {
            DistanciaDelPlayer = Funciones.SacaDistancia(PlayerStatico.Player1.transform.position, gameObject.transform.position);

            // Plays once the player is within half the mission spawn range, 2500 by default, and
            // clearing SacaDialogos keeps it to one play.
            if (DistanciaDelPlayer < MisionDistanciaParaSpawn/2)
            {
                DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirEste(DialogoSacar);
                SacaDialogos = false;
            }
        }
    }

    public void TodosMuertos()
    {
        MisionVivos = 0;
        for (int i = 0; i < MisionSpawns.Length; i++)
        {
            if(MisionSpawns[i] != null)
            {
                MisionVivos ++;
            }
        }
    }

    public void RecargaTodosMuertos()
    {
        MisionVivos = 0;
        for (int i = 0; i < MisionSpawns.Length; i++)
        {
            if (MisionSpawns[i] != null)
            {
                MisionVivos++;
            }
        }
    }

    /// <summary>
    /// When the whole batch is spawned and gone, rolls a new Limite unless it is defined, and
    /// restarts the count so spawning begins again.
    /// </summary>
    public void RecargaComprobarMision()
    {
        if (MisionVivos == 0 && cantidad >= Limite)
        {
            if (!DefinirSpawn) { Limite = Random.Range(SetearCuracion.BotSetearMinSpawnStatic,SetearCuracion.BotSetearMaxSpawnStatic); }
            // A new array drops the old batch's references, and cantidad 0 lets SpawnNoMision
            // start again.
            MisionSpawns = new GameObject[Limite];
            cantidad = 0;
        }
    }

    public void ComprobarMision(int DameMision)
    {
        // Example: Limite 3, cantidad 3 and all three entries null gives MisionVivos 0, so the
        // mission moves to DameMision.
        if (MisionVivos == 0 && cantidad >= Limite)
        {
            // Clearing HaySpawn stops further checks, so this block runs once per batch.
            HaySpawn = false;
            MisionesEventos.SiguienteMision(DameMision);
            DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirNuevo(EnMuerteDialogoSacar);
            Destroy(GameObject.FindGameObjectWithTag("Mision"), 0f);
        }
    }
}
