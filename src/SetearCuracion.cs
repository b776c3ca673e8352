using UnityEngine;

/// <summary>
/// Settings: the life a healing zone gives per physics step, and the range of BotSpawn's Limite.
/// </summary>
public class SetearCuracion : MonoBehaviour {

    public float Curacion;
    public int BotSetearMinSpawn;
    public int BotSetearMaxSpawn;
    public static int BotSetearMinSpawnStatic;
    public static int BotSetearMaxSpawnStatic;

    // Set at Start too, so a BotSpawn starting after this in the same frame reads them.
    void Start () {
        Update();
    }

    void Update () {
        Curar.Curacion = Curacion;
        BotSetearMinSpawnStatic = BotSetearMinSpawn;
        BotSetearMaxSpawnStatic = BotSetearMaxSpawn;
    }
}
