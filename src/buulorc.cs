/*
 * Moves an orc bullet at the fixed velocity spd and adds 15 to the orcattk of any
 * MouseControllerorc it enters. At 120 or more it disables the orc's collider and plays its death
 * animation. It also sets the static isorcded flag read by MouseControllerorc, resets
 * player.orcattk and destroys the orc after five seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buulorc : MonoBehaviour
{
    public Vector2 spd;
    Rigidbody2D rb;
    public bool istr;




    private Transform inspos;
    public static bool isorcded;
    // Use this for initialization
    void Start()
    {
        // Each new bullet clears this shared flag, so it reports only kills made since the most
        // recent bullet started.
        isorcded = false;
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
        if (other.gameObject.CompareTag("Movableorc"))
        {
            MouseControllerorc mouse = other.gameObject.GetComponent<MouseControllerorc>();

            // Starting from 0, hits give 15, 30 and so on up to 120, so the eighth bullet hit
            // kills.
            if (mouse.orcattk <= 120)
            {
                mouse.orcattk += 15;
            }

            
           
            if ( mouse.orcattk >= 120 )
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                isorcded = true;

                

                other.gameObject.GetComponent<Animator>().SetBool("dedkadoo", true);
                player.orcattk = 0;
                Destroy(other.gameObject, 5f);

            }
 
        }

      
    }
}
