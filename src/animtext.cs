using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Credits screen scrolling four texts upward while gamehandler.isabout is set.
/// </summary>
public class animtext : MonoBehaviour
{
    // Start is called before the first frame update

    public float sp;
    public Text t1;
    public Text t2;
    public Text t3;
    public Text t4;
    private float i;

    void Start()
    {
        
    }

    public void exitabout()
    {
        // Clear the flag before loading so Update stops scrolling and i resets.
        gamehandler.isabout = false;
        Application.LoadLevel("maingameroot");//the name of the level goes between the quotes  
    }

    // Update is called once per frame
    void Update()
    {
        if (gamehandler.isabout)
        {
            // Steps by frame, not time, so scroll speed follows frame rate.
            i += 0.01f;

            // Texts start 220 units apart and share one end y of 1000, so all reach it together
            // and then bounce back down.
            t1.transform.position = Vector3.Lerp(new Vector3(200, -100, 0), new Vector3(200, 1000, 0), Mathf.PingPong(i * sp, 1));
            t2.transform.position = Vector3.Lerp(new Vector3(200, -320, 0), new Vector3(200, 1000, 0), Mathf.PingPong(i * sp, 1));
            t3.transform.position = Vector3.Lerp(new Vector3(200, -540, 0), new Vector3(200, 1000, 0), Mathf.PingPong(i * sp, 1));
            t4.transform.position = Vector3.Lerp(new Vector3(200, -760, 0), new Vector3(200, 1000, 0), Mathf.PingPong(i * sp, 1));
        }

        if (!gamehandler.isabout)
        {
            // Restart from the bottom the next time the credits open.
            i = 0;
        }
    }

}
