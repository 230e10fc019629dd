/*
 * Moves a bullet at the fixed velocity spd. When it enters an object tagged Moveable, it kills
 * that enemy through its MouseController and removes itself. Starthide can re-enable the component
 * three seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class buul : MonoBehaviour
{
    public Vector2 spd;
    Rigidbody2D rb;
    public bool istr;
    public Transform spown;
    public GameObject prefeb;




    private Transform inspos;



    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        rb.velocity = spd;
        inspos = transform.Find("inst");
    }

    void Update()
    {
        // Reapplied every frame so that gravity or collisions cannot change the bullet's velocity.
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

        if (other.gameObject.CompareTag("Moveable"))
        {
            player.isCreated = false;
          

            MouseController mouse = other.gameObject.GetComponent<MouseController>();
            player.dedenemy();
            mouse.sp = -0.3f;
            other.gameObject.GetComponent<Animator>().SetBool("dedkadoo", true);
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;

            istr = true;

            // Destroy takes effect at the end of the frame, so the lines after it still run on the
            // enemy that was hit.
            Destroy(gameObject);

            mouse.i = 1;
            mouse.invs();
        }




    }
}
