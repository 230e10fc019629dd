/*
 * Drives the orc boss that guards the cage. It sweeps between pos1 and pos2, flips at each end and
 * draws a red health bar 120 minus orcattk wide. Contact hits add 8 to orcattk and buulorcboss
 * bullets add 15. At 120 or more the boss loses its collider, plays its death animation and is
 * destroyed after five seconds. A kill sets the static cage.isdedorc flag, which
 * MouseControllergirl reads to free the girl and this class's Update reads to play the death
 * sound. Touching the object named Idle costs the tagged player a heart and pushes that object
 * three units back.
 */
using UnityEngine;
using System.Collections;

public class MouseControllerorcboss : MonoBehaviour {
    public float speed = 3.0f;                  //스피드
    public LayerMask ground;
    public bool lookRight = true;               // 오른쪽을 바라보고 있는지 확인합니다.
    private Vector3 targetPosition;             //타겟포지션
    public bool isrun = true;                   //is runned
    public Vector3 pos1;
    public Vector3 pos2;
    private Animator animator;
    public int i = 1;
    public float sp;
    public float spdef;
    private bool isattk;
    private bool iss;
    private UnityEngine.UI.Text heartText;
    private AudioSource danger;
    private Animator myan;
    private GameObject thebull;
    private buul bulu;
    public bool isdedworm = false;
    public bool isCreated = false;
    public GameObject prefeb;
    public bool isvis = false;
    private AudioSource attau;
    private AudioSource deathSound;
    public AudioClip adatt;
    public AudioClip added;
    /// <summary>
    /// Damage total shared with buulorcboss; 120 or more kills the boss.
    /// </summary>
    public int orcattk;
    private int deathSoundCount;
    private int deathHits;
    // 시작할 때 호출됩니다.
    void Start()
    {
        deathHits = 0;
        spdef = sp;
        // targetPosition is not changed elsewhere in this class, so MoveTowards in Update always
        // pulls toward the spawn point.
        targetPosition = transform.position;
        animator = GetComponent<Animator>();
        heartText = GetComponent<UnityEngine.UI.Text>();
        heartText = GameObject.Find("Textheart").GetComponent<UnityEngine.UI.Text>();
        myan= GetComponent<Animator>();
        deathSoundCount = 0;
    }

    IEnumerator Startcreate()
    {
       
        yield return new WaitForSeconds(5);
            i++;
    }

    void Awake()
    {


        attau = GetComponent<AudioSource>();
        deathSound = GetComponent<AudioSource>();
        // All three fields receive the same first AudioSource on this object, so every sound here
        // shares one source.
        danger = GetComponent<AudioSource>();
    }

    

    // 일정간격으로 호출됩니다.
    private void Update()
    {

        if (isrun)
        {
            // PingPong runs t from 0 to 1 and back between pos1 and pos2 at a rate set by sp.
            transform.position = Vector3.Lerp(pos1, pos2, Mathf.PingPong(Time.time * sp, 1));
        }

        player player = GameObject.FindWithTag("idplay").GetComponent<player>();
        // Contact damage to the boss is counted only while this attack-animation flag is false.
        isattk = player.animplay;
       

       
        // The 0.3 margin catches the end before Lerp reaches it exactly, and lookRight limits the
        // flip to once per pass.
        if (transform.position.x >= pos2.x - 0.3 && lookRight )
        {
            Flip();
            animator.SetTrigger("special");

        }
        if (transform.position.x <= pos1.x + 0.3 && !lookRight)
        {
            Flip();
            animator.SetTrigger("special");
        }

        Vector3 prePos = transform.position;
        // This runs after the Lerp has placed the boss, so the animator speed reflects only this
        // MoveTowards step, in units per second.
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, speed * Time.deltaTime);
        animator.SetFloat("speed", (transform.position - prePos).magnitude / Time.deltaTime);



        // Covers a kill by a buulorcboss bullet, which sets cage.isdedorc without touching this
        // counter. A contact kill has already set the counter to 1, so the sound is not repeated.
        if (cage.isdedorc)
        {
           
             deathSoundCount++;
            if (deathSoundCount == 1 && !gamehandler.issound)
            {
                deathSound.PlayOneShot(added);
                deathSound.Play();
            }
           
        }




    }

    void OnGUI()
    {

        Texture2D backgroundTexture = new Texture2D(1, 1);
        GUIStyle backgroundStyle = new GUIStyle();

        // backgroundTexture will be your backgound for the progress barrr

        backgroundTexture.SetPixel(0, 0, Color.red);
        backgroundTexture.Apply();

        backgroundStyle.normal.background = backgroundTexture;
        Vector3 screenPosition = Camera.main.WorldToScreenPoint(transform.position);
        // Flips y to GUI coordinates and lifts the bar 120 pixels, more than the regular orc's 80.
        screenPosition.y = Screen.height - (screenPosition.y + 120);

        // Starting from 0, each 8-point contact hit narrows the bar by 8 pixels: 112, 104 and so
        // on down to 0 at the fifteenth hit.
        GUI.Box(new Rect(screenPosition.x - 50, screenPosition.y - 12, 120 - orcattk, 5), GUIContent.none, backgroundStyle); // Change the sizes as needed
        Destroy(backgroundTexture);


    }



    void OnTriggerEnter2D(Collider2D other)
    {
        player player = GameObject.FindWithTag("idplay").GetComponent<player>();


        if (other.gameObject.name == "Idle") {
            danger.Play();
            player.heart -= 1;
            heartText.text = player.heart.ToString();
            if (player.facer)
            {
                other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x - 3, other.gameObject.transform.position.y, other.gameObject.transform.position.z);
            }
            else
            {
                other.gameObject.transform.position = new Vector3(other.gameObject.transform.position.x + 3, other.gameObject.transform.position.y, other.gameObject.transform.position.z);
            }


            if (player.heart <= 0)
            {
                if (!gamehandler.issound)
                {
                    GetComponent<AudioSource>().Play();
                }
                other.gameObject.GetComponent<Renderer>().enabled = false;
                other.gameObject.GetComponent<SpriteRenderer>().enabled = false;
                other.gameObject.GetComponent<Collider2D>().enabled = false;
                other.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;

            }
        }


        // Runs for every entering collider, not only Idle, whenever the player is not attacking by
        // animation and player.isdd is true.
        if (!isattk)
        {
            if (player.isdd)
            {

                // Fifteen contact hits reach exactly 120 (15 × 8), and eight bullet hits of 15
                // also reach 120.
                if (orcattk <= 120)
                {
                    orcattk += 8 ;
                }


                if (orcattk >= 120)
                {
                    // Disabling the collider first stops further trigger hits during the
                    // five-second delay before Destroy.
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    
                    deathHits++;
                    if (deathHits == 1 && !gamehandler.issound )
                    {
                        deathSound.PlayOneShot(added);
                        deathSound.Play();
                    }
                    // Frees the girl; the same flag is read by MouseControllergirl. The sound is
                    // counted as played so that Update does not play it again.
                    cage.isdedorc = true;
                    deathSoundCount = 1;
                    GetComponent<Animator>().SetBool("dedkadoo", true);
                    Destroy(gameObject, 5f);
                }




            }
        }



    }



    // 오른쪽으로 이동하도록 방향을 뒤집습니다.
    public void Flip()
    {
        // 원본 변경으로 인해 Flip되지 않도록 로컬 변수를 제작합니다.
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
        
        lookRight = !lookRight;
       
    }






}
