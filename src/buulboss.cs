/*
 * Moves a boss bullet at the fixed velocity spd and adds 25 to the bossattack total of any
 * MouseControllerboss it enters. At 100 or more it disables the boss's collider and starts its
 * death animation. It then schedules the boss's destruction after five seconds and sets the static
 * isbossded flag that MouseControllerboss reads to play its death sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buulboss : MonoBehaviour
{
    public Vector2 spd;
    Rigidbody2D rb;
    public bool istr;
    
    
    



    private Transform inspos;
    /// <summary>
    /// Shared by all instances; each bullet's Start clears it, so a newly started bullet resets it.
    /// </summary>
    public static bool isbossded;
    // Use this for initialization
    void Start()
    {
        isbossded = false;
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
        player player = GameObject.FindWithTag("idplay").GetComponent<player>();

        if (other.gameObject.CompareTag("Moveableboss"))
        {
            

            MouseControllerboss mouse = other.gameObject.GetComponent<MouseControllerboss>();
            player.dedenemy();
            
            
            // Starting from 1, bullet hits give 26, 51, 76 and 101, so the fourth hit kills;
            // contact hits in MouseControllerboss add to the same total.
            if (mouse.bossattack <= 100)
            {
                mouse.bossattack += 25;
            }





            if (mouse.bossattack >= 100)
            {
                 other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                isbossded = true;


                other.gameObject.GetComponent<Animator>().SetBool("dedkadoo", true);

                 Destroy(other.gameObject, 5f);

            }

           
        }


    }
}
