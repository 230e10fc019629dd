using UnityEngine;

/// <summary>
/// The player, named "Idle" and tagged "idplay": hearts, facing and attack state that the enemies and
/// projectiles read.
/// </summary>
public class player : MonoBehaviour {
    public int heart;
    public bool facer;
    public bool isdd;
    public bool animplay;
    public bool isCreated;
    public static int orcattk;

    // Plays the player's sound for a hit enemy, unless sound is off.
    public void dedenemy()
    {
        if (!gamehandler.issound)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
