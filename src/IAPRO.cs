/*
 * Steers its object each physics step in one of two modes. With EnPosiciones off it wanders: it
 * samples the distance to PlayerStatico.Player1, draws new random turn rates after a random wait
 * while that distance grows, and faces the player at 100 units or more. With EnPosiciones on it
 * waits for an object tagged NombreTagBuscar and makes that object's position waypoint 0. It then
 * turns toward MiPosiciones[MiCantidad] in order, and destroys itself after lingering at waypoint
 * 1.
 */
using UnityEngine;

public class IAPRO : MonoBehaviour {

    public float DistanciaDelPlayer1;
    public float MenorDistancia = Mathf.Infinity;
    public float Diferencial;
    public float Mini;
    public float Maxi;
    public int cool;
    public float MaxCool;
    public float roty;
    public float rotz;
    public int MiDistanciaCool;
    public bool EnPosiciones=false;
    public Vector3[] MiPosiciones;
    public GameObject Mision;
    public float DistanciaDePosicion;
    public int MiCantidad;
    public bool IrRegresar=false;
    public float LimiteParaPos=0;
    public int Cambiar;
    public int LimiteParaCambiar;
    public bool AlSalirDialogosPos;
    public int IrDialogo;
    public Quaternion MiRota;
    public int Actualizar;
    public string NombreTagBuscar;
    float Nx, Ny, Nz;
    public float alineamientoEnX;
    float DistanciaExactaX, DistanciaExactaY, DistanciaExactaZ;
    float medidorexplosion;
    float TotalDeXZ, TotalDeXYZ;
    float relacionXY, relacionZX;
    public float FormulaExactaX, FormulaExactaY,FormulaExactaZ;
    float EstabilizarGradosX;
    float Nr, sincool, random;
    public float RotacionXseg;

    // Use this for initialization
    void Start ()
    {
        MenorDistancia = 9999999;
        Diferencial = MenorDistancia;
        if (IrRegresar)
        {
            // Storing the spawn point as waypoint 1 makes the object fly back there and be
            // destroyed; MiPosiciones needs at least two slots.
            MiPosiciones[1] = transform.position;
        }
	}
	
	void FixedUpdate ()
    {
        if (EnPosiciones==false)
        {
            NormalIa();
        }
        else if(EnPosiciones==true)
        {
            if (Mision==null)
            {
                if(GameObject.FindGameObjectWithTag(NombreTagBuscar)!=null)
                {
                    Mision = GameObject.FindGameObjectWithTag(NombreTagBuscar);
                    MiPosiciones[0] = Mision.transform.position;
                }
            }
            else
            {
                MisionPosicionesIA();
            }
        }
    }
    void MisionPosicionesIA()
    {

        Actualizar++;
        DistanciaDePosicion = Funciones.SacaDistancia(MiPosiciones[MiCantidad], transform.position);
        // The heading is recomputed every 121 fixed steps; before the first pass the yaw target
        // stays 0.
        if (Actualizar>120)
        {
            DistanciaExactaX= MiPosiciones[MiCantidad].x- transform.position.x;
            DistanciaExactaY = MiPosiciones[MiCantidad].y - transform.position.y;
            DistanciaExactaZ = MiPosiciones[MiCantidad].z - transform.position.z;

            if (DistanciaExactaX<0)
            {
                Nx = -1;
            }
            else
            {
                Nx = 1;
            }

            if (DistanciaExactaY < 0)
            {
                Ny = -1;
            }
            else
            {
                Ny = 1;
            }

            if (DistanciaExactaZ < 0)
            {
                Nz = -1;
            }
            else
            {
                Nz = 1;
            }

            TotalDeXZ = (DistanciaExactaX * Nx + DistanciaExactaZ * Nz);

            TotalDeXYZ = (DistanciaExactaY * Ny + DistanciaExactaZ * Nz + DistanciaExactaX * Nx);

            relacionXY = (DistanciaExactaY + DistanciaExactaX);

            relacionZX = (DistanciaExactaZ + DistanciaExactaX);

            FormulaExactaX = (((DistanciaExactaX * 100 / TotalDeXZ) / 100) * 360 / 4);

            // Pitch is the vertical share of the summed absolute offsets times 90, negated so that
            // higher targets tilt the nose up: offset (0, 10, 10) gives 10/20*90 = 45, so -45.
            FormulaExactaY = (-((DistanciaExactaY * 100 / TotalDeXYZ) / 100) * 720 / 8);

            FormulaExactaZ = (((DistanciaExactaZ * 100 / TotalDeXYZ) / 100) * 360 / 4);

            // Yaw comes from the z share: offset (10, 0, 10) gives FormulaExactaZ 45 and yaw 45,
            // (0, 0, 10) gives 0, and (-10, 0, 0) gives -90.
            alineamientoEnX = ((90 - FormulaExactaZ) * Nx);

            if (DistanciaExactaZ<0)
            {
                FormulaExactaX = 180 - FormulaExactaX;
            }

            // Targets behind (negative z) get a full-turn shift: (10, 0, -10) gives 135 - 360 =
            // -225, and (-10, 0, -10) gives -135 + 360 = 225.
            if (Nz<0)
            {
                if (Nx<0)
                {
                    EstabilizarGradosX = 360 + alineamientoEnX;
                }
                else if (Nx > 0)
                {
                    EstabilizarGradosX = -360 + alineamientoEnX;
                }
            }
            else if(Nz>0 )
            {
                EstabilizarGradosX = (alineamientoEnX);
            }

            

            Actualizar = 0;
        }

        // Yaw moves 0.5 degrees per fixed step toward the target, so a 90 degree turn takes 180
        // steps.
        if(EstabilizarGradosX>RotacionXseg)
        {
            RotacionXseg += 0.5f;
        }
        else if(EstabilizarGradosX<RotacionXseg)
        {
            RotacionXseg -=0.5f;
        }

        MiRota = Quaternion.Euler(FormulaExactaY, RotacionXseg, 0);
        transform.rotation = MiRota;

        if(DistanciaDePosicion<LimiteParaPos)
        {
            // Counts fixed steps spent inside the radius; only advancing resets it, leaving the
            // radius does not.
            Cambiar++;
            if(Cambiar>LimiteParaCambiar)
            {
                if(MiCantidad==1)
                {
                    Destroy(this.gameObject, 0 * Time.deltaTime);
                }
                // MiCantidad can reach MiPosiciones.Length, so the next step indexes past the
                // array.
                if (MiCantidad < MiPosiciones.Length)
                {
                    MiCantidad += 1;
                    if(AlSalirDialogosPos==true)
                    {
                        DialogosySonidos.yo.GetComponent<DialogosySonidos>().ReproducirEste(IrDialogo);
                    }
                    Cambiar = 0;
                }
            }
        }
    }
    void NormalIa()
    {
        if (PlayerStatico.Player1 != null)
        {
            // The player distance is refreshed only every 61 fixed steps.
            MiDistanciaCool++;
            if (MiDistanciaCool > 60)
            {
                DistanciaDelPlayer1 = Funciones.SacaDistancia(PlayerStatico.Player1.transform.position, this.gameObject.transform.position);
                MiDistanciaCool = 0;
            }
        }

        // Diferencial is the reference distance and MenorDistancia the smallest distance seen.
        // Since the distance starts at 0, the first step drops both from 9999999 to 0.
        if (DistanciaDelPlayer1 < Diferencial)
        {
            if (DistanciaDelPlayer1 < MenorDistancia)
            {
                MenorDistancia = DistanciaDelPlayer1;
            }
            Diferencial = DistanciaDelPlayer1;
        }
        // While the player recedes, cool is tested against a fresh random value in [0, MaxCool]
        // each step; on success, new turn rates are drawn and the current distance becomes the
        // reference.
        if (DistanciaDelPlayer1 > Diferencial)
        {

            cool++;
            if (cool > (Random.Range(0f, MaxCool)))
            {
                Diferencial = DistanciaDelPlayer1;
                roty = (Random.Range(Mini, Maxi));
                rotz = (Random.Range(Mini, Maxi));
                cool = 0;

            }
        }

        // At 100 units or more the facing is reset toward the player, keeping the current z roll,
        // before the random turn is added.
        if (DistanciaDelPlayer1 >= 100 && PlayerStatico.Player1 != null)
        {
            transform.rotation = Funciones.SacaGrados(PlayerStatico.Player1.transform.position, transform.position) * Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z);
        }
        transform.Rotate(roty, 0, rotz);
    }
}
