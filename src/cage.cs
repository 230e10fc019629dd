using UnityEngine;

/// <summary>
/// The girl's cage; isdedorc is set once the orc boss is dead.
/// </summary>
public class cage : MonoBehaviour
{
    public static bool isdedorc;
}
