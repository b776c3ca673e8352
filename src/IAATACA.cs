/*
 * Update picks one of three attack routines from Aliado and AtacaOtrosBots, and each routine
 * caches its IAPRO, Vida and LineRenderer components on first use. All three share one firing
 * cycle: every limite+1 frames a roll from 0 to 100 decides whether a shot hits, a miss is drawn,
 * or nothing happens. A hit subtracts the attacker's Vida.Ataque from the target's MiVida.
 */
using UnityEngine;

/// <summary>
/// Laser attacks counted in frames, so fire rates depend on frame rate. An ally targets objects
/// tagged "Bot"; an enemy targets the player, or with AtacaOtrosBots objects tagged "BotAliado".
/// </summary>
public class IAATACA : MonoBehaviour {
    public bool Aliado;
    public GameObject[] BotsRojos;
    /// <summary>
    /// Frame counter for retargeting; once it passes 120 a new target is chosen, so targets change
    /// every 121 frames.
    /// </summary>
    public int CoolAliado;
    public int BotNumeral;
    public int coolmatarjusticos;
    public bool AtacarBotJusticos;
    public bool AtacaOtrosBots;
    public int CoolEnemigo;
    public IAPRO MiIA;
    public float RangoDeAtaque = 100f;
    public Vector3 MiNeg;
    /// <summary>
    /// Result of the latest roll; it goes back to 0 after a shot, so one roll produces at most one
    /// line.
    /// </summary>
    public int posibilidad;
    public int cool;
    /// <summary>
    /// Frames between rolls: with limite 30, a roll happens every 31 frames.
    /// </summary>
    public int limite;
    public LineRenderer MiLine;
    public Vector3[] MiPosi;
    /// <summary>
    /// Counts frames while posibilidad is 0 and hides the line once it passes 15; it is not reset
    /// when a shot is drawn, so the line may stay up for fewer frames.
    /// </summary>
    public int cool2;
    public Vida Mivida;
    public Vida PlayerVida;
    public LensFlare[] LaFlare;
    public float LaDistancia;
    public GameObject ElTarg;
    public bool QuitaVida;

    void Start () {
        // Checked only at spawn, so a later mission change does not update QuitaVida.
        if(MisionActiva.CualMisionStatic == 7) {
            QuitaVida = true;
        }
    }

	void Update () {
        if (Aliado == false) {
            if (AtacaOtrosBots) {
                IaEnemigaVsBotsAliados();
            }
            else {
                IaEnemiga();
            }
        }
        else if (Aliado == true) {
            IaAliada();
        }
    }

    void IaAliada() {
            if (PlayerStatico.Player1 != null) {
                if (PlayerVida == null) {
                }
            }
            if (MiIA == null) {
                if (GetComponent<IAPRO>() != null) {
                    MiIA = GetComponent<IAPRO>();
                }
            }
            if (Mivida == null) {
                if (GetComponent<Vida>() != null) {
                    Mivida = GetComponent<Vida>();
                }
            }
            if (MiLine == null) {
                if (GetComponent<LineRenderer>() != null) {
                    MiLine = GetComponent<LineRenderer>();
                }
            }
        CoolAliado = CoolAliado + 1;
        if (CoolAliado > 120) {
            // With no tagged objects left, the last target, now destroyed, stays and nothing is fired.
            BotsRojos = GameObject.FindGameObjectsWithTag("Bot"); ;
            // Integer Random.Range excludes the maximum, so the index is valid whenever the array
            // is non-empty; with no matches it yields 0 and the Length check skips it.
            BotNumeral = UnityEngine.Random.Range(0, BotsRojos.Length);
            if (BotsRojos.Length > 0) {
                LaDistancia = Funciones.SacaDistancia(BotsRojos[BotNumeral].transform.position, gameObject.transform.position);
                ElTarg = BotsRojos[BotNumeral];
            }
            CoolAliado = 0;
        }
            if(ElTarg != null) {

                // This distance was measured at the last retarget, so the target may have moved
                // since.
                if (LaDistancia <= RangoDeAtaque) {
                    if (LaFlare != null) { LaFlare[0].enabled = true; LaFlare[1].enabled = true; }
                    cool = cool + 1;
                    // Each new roll first hides the previous line, so a drawn shot lasts at most
                    // until the next roll.
                    if (cool > limite) {

                        MiLine.enabled = false;
                        // Values run from 0 to 100: 100 is a hit (1 chance in 101), 1 to 99 draw a
                        // miss, and 0 does nothing.
                        posibilidad = UnityEngine.Random.Range(0, 101);
                        cool = 0;
                    }
                    if (posibilidad == 100) {

                        // Damage lands only on a roll of 100 and only once, because posibilidad is
                        // cleared below.
                        ElTarg.GetComponent<Vida>().MiVida = ElTarg.GetComponent<Vida>().MiVida - Mivida.Ataque;
                        if (MiLine != null) {
                            MiPosi[0] = this.transform.position;
                            MiPosi[1] = BotsRojos[BotNumeral].transform.position;
                            MiLine.SetPositions(MiPosi);
                            MiLine.enabled = true;
                        }
                        posibilidad = 0;
                    }
                    else if (posibilidad != 100 && posibilidad != 0) {
                        if (MiLine != null) {
                            // A miss ends at a random point up to 10 units off the target on each
                            // axis, so the beam visibly misses.
                            MiNeg = new Vector3(
                               UnityEngine.Random.Range(-10f, 10f),
                               UnityEngine.Random.Range(-10f, 10f),
                               UnityEngine.Random.Range(-10f, 10f)
                               );
                            MiPosi[0] = this.transform.position;
                            MiPosi[1] = BotsRojos[BotNumeral].transform.position + MiNeg;
                            MiLine.SetPositions(MiPosi);
                            MiLine.enabled = true;
                        }
                        posibilidad = 0;
                    }
                    else if (posibilidad == 0) {
                        // A roll of 0 and the frames after a shot both land here; cool2 counts
                        // them and hides the line once it passes 15.
                        cool2 = cool2 + 1;
                        if (cool2 > 15) {

                            MiLine.enabled = false;
                            cool2 = 0;
                        }
                    }
                }
                else {
                    // Out of range, the flares and line switch off while cool keeps its count, so
                    // firing resumes mid-cycle when the target is back in range.
                    LaFlare[0].enabled = false;
                    LaFlare[1].enabled = false;
                    MiLine.enabled = false;
                }
                

            }



        
    }

    /// <summary>
    /// Targets the player: the range test reads MiIA.DistanciaDelPlayer1, so without an IAPRO
    /// component nothing fires; PlayerVida is fetched once from PlayerStatico.Player1.
    /// </summary>
    void IaEnemiga() {
        if (PlayerStatico.Player1 != null) {
            if (PlayerVida == null) {
                PlayerVida = PlayerStatico.Player1.GetComponent<Vida>();
            }
        }
        if (MiIA == null) {
            if (GetComponent<IAPRO>() != null) {
                MiIA = GetComponent<IAPRO>();
            }
        }
        if (Mivida == null) {
            if (GetComponent<Vida>() != null) {
                Mivida = GetComponent<Vida>();
            }
        }
        if (MiLine == null) {
            if (GetComponent<LineRenderer>() != null) {
                MiLine = GetComponent<LineRenderer>();
            }
        }

        if (MiIA != null) {
            // Unlike the bot routines, this distance is read from IAPRO each frame rather than
            // stored when a target is chosen.
            if (MiIA.DistanciaDelPlayer1 <= RangoDeAtaque) {
                if (LaFlare != null) { LaFlare[0].enabled = true; LaFlare[1].enabled = true; }
                cool = cool + 1;
                if (cool > limite) {

                    MiLine.enabled = false;
                    posibilidad = UnityEngine.Random.Range(0, 101);
                    cool = 0;
                }
                if (posibilidad == 100) {

                    // A hit lowers the player's MiVida directly by this bot's Ataque.
                    PlayerVida.MiVida = PlayerVida.MiVida - Mivida.Ataque;
                    if (MiLine != null) {
                        MiPosi[0] = this.transform.position;
                        MiPosi[1] = PlayerStatico.Player1.transform.position;
                        MiLine.SetPositions(MiPosi);
                        MiLine.enabled = true;
                    }
                    posibilidad = 0;
                }
                else if (posibilidad != 100 && posibilidad != 0) {
                    if (MiLine != null) {
                        MiNeg = new Vector3(
                           UnityEngine.Random.Range(-10f, 10f),
                           UnityEngine.Random.Range(-10f, 10f),
                           UnityEngine.Random.Range(-10f, 10f)
                           );
                        MiPosi[0] = this.transform.position;
                        MiPosi[1] = PlayerStatico.Player1.transform.position + MiNeg;
                        MiLine.SetPositions(MiPosi);
                        MiLine.enabled = true;
                    }
                    posibilidad = 0;
                }
                else if (posibilidad == 0) {
                    cool2 = cool2 + 1;
                    if (cool2 > 15) {

                        MiLine.enabled = false;
                        cool2 = 0;
                    }
                }
            }
            else {
                LaFlare[0].enabled = false;
                LaFlare[1].enabled = false;
                MiLine.enabled = false;
            }
        }

    }

    /// <summary>
    /// Same cycle as IaAliada, but it chooses among objects tagged "BotAliado", so enemy bots can
    /// attack allied ones.
    /// </summary>
    void IaEnemigaVsBotsAliados() {
        if (PlayerStatico.Player1 != null) {
            if (PlayerVida == null) {
            }
        }
        if (MiIA == null) {
            if (GetComponent<IAPRO>() != null) {
                MiIA = GetComponent<IAPRO>();
            }
        }
        if (Mivida == null) {
            if (GetComponent<Vida>() != null) {
                Mivida = GetComponent<Vida>();
            }
        }
        if (MiLine == null) {
            if (GetComponent<LineRenderer>() != null) {
                MiLine = GetComponent<LineRenderer>();
            }
        }

        CoolAliado = CoolAliado + 1;
        // The 121-frame retarget interval matches IaAliada, and LaDistancia is measured only at
        // this point.
        if (CoolAliado > 120) {
            BotsRojos = GameObject.FindGameObjectsWithTag("BotAliado"); ;
            BotNumeral = UnityEngine.Random.Range(0, BotsRojos.Length);
            if (BotsRojos.Length > 0) {
                LaDistancia = Funciones.SacaDistancia(BotsRojos[BotNumeral].transform.position, gameObject.transform.position);
                ElTarg = BotsRojos[BotNumeral];
            }
            CoolAliado = 0;
        }
        if (ElTarg != null) {

            if (LaDistancia <= RangoDeAtaque) {
                if (LaFlare != null) { LaFlare[0].enabled = true; LaFlare[1].enabled = true; }
                cool = cool + 1;
                if (cool > limite) {

                    MiLine.enabled = false;
                    posibilidad = UnityEngine.Random.Range(0, 101);
                    cool = 0;
                }
                if (posibilidad == 100) {

                    // The target's Vida is looked up on every hit, so a target without a Vida
                    // component cannot be damaged.
                    ElTarg.GetComponent<Vida>().MiVida = ElTarg.GetComponent<Vida>().MiVida - Mivida.Ataque;
                    if (MiLine != null) {
                        MiPosi[0] = this.transform.position;
                        MiPosi[1] = BotsRojos[BotNumeral].transform.position;
                        MiLine.SetPositions(MiPosi);
                        MiLine.enabled = true;
                    }
                    posibilidad = 0;
                }
                else if (posibilidad != 100 && posibilidad != 0) {
                    if (MiLine != null) {
                        MiNeg = new Vector3(
                           UnityEngine.Random.Range(-10f, 10f),
                           UnityEngine.Random.Range(-10f, 10f),
                           UnityEngine.Random.Range(-10f, 10f)
                           );
                        MiPosi[0] = this.transform.position;
                        // The same random offset of up to 10 units per axis makes a miss visible
                        // beside the allied target.
                        MiPosi[1] = BotsRojos[BotNumeral].transform.position + MiNeg;
                        MiLine.SetPositions(MiPosi);
                        MiLine.enabled = true;
                    }
                    posibilidad = 0;
                }
                else if (posibilidad == 0) {
                    cool2 = cool2 + 1;
                    if (cool2 > 15) {

                        MiLine.enabled = false;
                        cool2 = 0;
                    }
                }
            }
            else {
                LaFlare[0].enabled = false;
                LaFlare[1].enabled = false;
                MiLine.enabled = false;
            }


        }




    }
}
