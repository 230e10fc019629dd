/*
 * Moves a bullet at the fixed velocity spd and adds 15 to the orcattk of any
 * MouseControllerorcboss it enters. At 120 or more it sets the static cage.isdedorc flag, which
 * frees the girl and triggers the boss's death sound in MouseControllerorcboss. It then disables
 * the boss's collider, plays its death animation and destroys the boss after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buulorcboss : MonoBehaviour
{
    public Vector2 spd;
    Rigidbody2D rb;
    public bool istr;




    private Transform inspos;
    /// <summary>
    /// Start does not clear this flag, unlike buulorc, so once set it stays true.
    /// </summary>
    public static bool isorcded;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = spd;
        inspos = transform.Find("inst");
    }

    void Update()
    {
        rb.velocity = spd;
    }



    IEnumerator Starthide()
    {

        yield return new WaitForSeconds(3);

        enabled = true;

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Movableorcboss"))
        {
            MouseControllerorcboss mouse = other.gameObject.GetComponent<MouseControllerorcboss>();

            // Starting from 0, eight bullet hits of 15 reach 120; 8-point contact hits add to the
            // same total.
            if (mouse.orcattk <= 120 )
            {
                mouse.orcattk += 15;
            }


            if ( mouse.orcattk >= 120)
            {
                cage.isdedorc = true;
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                isorcded = true;



                other.gameObject.GetComponent<Animator>().SetBool("dedkadoo", true);
                player.orcattk = 0;
                Destroy(other.gameObject, 5f);

            }

        }


    }
}
