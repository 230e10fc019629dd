using UnityEngine;

/// <summary>
/// The menu: the sound button and the credits button.
/// </summary>
public class gamehandler : MonoBehaviour
{
    // Set means sound off.
    public static bool issound;
    // Set while the credits are open; animtext.exitabout clears it.
    public static bool isabout;

    public void sound()
    {
        issound = !issound;
    }

    public void about()
    {
        isabout = true;
        Application.LoadLevel("about");
    }
}
