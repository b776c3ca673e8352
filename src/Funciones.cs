using UnityEngine;

/// <summary>
/// Shared helpers for distances and headings.
/// </summary>
public static class Funciones {

    public static float SacaDistancia(Vector3 A, Vector3 B) {
        return Vector3.Distance(A, B);
    }

    // The rotation that looks from Desde towards Objetivo.
    public static Quaternion SacaGrados(Vector3 Objetivo, Vector3 Desde) {
        return Quaternion.LookRotation(Objetivo - Desde);
    }
}
