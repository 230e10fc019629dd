using UnityEngine;
using System.Collections;

/// <summary>
/// Plain enemy tagged "Moveable" that patrols between pos1 and pos2 and is killed by one buul.
/// </summary>
public class MouseController : MonoBehaviour {
    public bool isrun = true;
    public Vector3 pos1;
    public Vector3 pos2;
    public int i = 1;
    public float sp;

    private void Update()
    {
        if (isrun)
        {
            transform.position = Vector3.Lerp(pos1, pos2, Mathf.PingPong(Time.time * sp, 1));
        }
    }

    // Hides the enemy a second later.
    public IEnumerator Startinv(GameObject gm)
    {
        yield return new WaitForSeconds(1);
        gm.GetComponent<SpriteRenderer>().enabled = false;
        gm.GetComponent<Collider2D>().enabled = false;
    }

    public void invs()
    {
        StartCoroutine(Startinv(gameObject));
    }
}
