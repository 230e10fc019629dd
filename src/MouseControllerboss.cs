/*
 * Drives a boss enemy that sweeps back and forth between pos1 and pos2 and flips its sprite at
 * each end. It draws a red health bar above itself that narrows as bossattack grows. Contact hits
 * and buulboss bullets both add to bossattack, so the two paths share one damage total. At 100 or
 * more the boss loses its collider, plays its death animation and is destroyed five seconds later.
 * Touching the object named Idle costs the tagged player a heart and pushes that object three
 * units back. The death sound is played on a contact kill and when the static buulboss.isbossded
 * flag is set, each path behind its own first-count check.
 */
using UnityEngine;
using System.Collections;

public class MouseControllerboss : MonoBehaviour {
    public float speed = 3.0f;                  //스피드
    public LayerMask ground;
    public bool lookRight = true;               // 오른쪽을 바라보고 있는지 확인합니다.
    private Vector3 targetPosition;             //타겟포지션
    public bool isrun = true;                   //is runned
    public Vector3 pos1;
    public Vector3 pos2;
    private Animator animator;
    /// <summary>
    /// Raised by one five seconds after Startcreate begins; nothing else in this class changes it.
    /// </summary>
    public int i = 1;
    public float sp;
    public float spdef;
    /// <summary>
    /// Damage taken so far. Starting at 1, the bar begins 99 pixels wide, and 100 or more means
    /// dead.
    /// </summary>
    public int bossattack = 1;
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
    public GameObject progboss;
   public Sprite[] sprite;
    
    private AudioSource attau;
    private AudioSource deathSound;
    public AudioClip adatt;
    public AudioClip added;
    /// <summary>
    /// Counts frames in which buulboss.isbossded is true; the death sound plays only on the frame
    /// where it equals 1.
    /// </summary>
    private int deathSoundCount;
    private int deathHits;
    // 시작할 때 호출됩니다.
    void Start()
    {
        spdef = sp;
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
        // All three fields receive the same first AudioSource on this object, so the warning,
        // attack and death sounds share one source.
        deathSound = GetComponent<AudioSource>();
        danger = GetComponent<AudioSource>();
    }

    

    // 일정간격으로 호출됩니다.
    private void Update()
    {

        if (isrun)
        {
            // PingPong makes t run from 0 to 1 and back, so with sp = 0.5 each leg between pos1
            // and pos2 takes two seconds. Setting isrun to false freezes the boss in place.
            transform.position = Vector3.Lerp(pos1, pos2, Mathf.PingPong(Time.time * sp, 1));
        }

        player player = GameObject.FindWithTag("idplay").GetComponent<player>();

        


        // Copies the player's attack-animation flag; contact damage to the boss below is counted
        // only while this is false.
        isattk = player.animplay;
       

       
        // The 0.3 margin catches the end before Lerp reaches pos2 exactly. The lookRight check
        // makes the flip happen once per pass rather than on every frame near the edge.
        if (transform.position.x >= pos2.x - 0.3 && lookRight )
        {
            Flip();
            animator.SetTrigger("special");

        }
        if (transform.position.x <= pos1.x + 0.3 && !lookRight )
        {
            Flip();
            animator.SetTrigger("special");
        }

        // The static flag stays true after a bullet kill, so the counter keeps rising every frame.
        // Only the frame where it equals 1 plays the sound, and only when gamehandler.issound is
        // false.
        if (buulboss.isbossded )
        {
             deathSoundCount++;
            if (deathSoundCount == 1 && !gamehandler.issound )
            {
                deathSound.PlayOneShot(added);
                deathSound.Play();
            }
        }


    }

    void OnGUI()
    {

        // A new 1x1 texture is made on every OnGUI call, which can run several times a frame, and
        // destroyed once the bar is drawn.
        Texture2D backgroundTexture = new Texture2D(1, 1);
        GUIStyle backgroundStyle = new GUIStyle();

        
        backgroundTexture.SetPixel(0, 0, Color.red);
        backgroundTexture.Apply();

        backgroundStyle.normal.background = backgroundTexture;
        Vector3 screenPosition = Camera.main.WorldToScreenPoint(transform.position);
        // Screen coordinates count y from the bottom and GUI coordinates count it from the top, so
        // y is flipped here and lifted 70 pixels above the boss.
        screenPosition.y = Screen.height - (screenPosition.y + 70);

        // The width is 100 minus bossattack: starting from 1 it reads 99, 74, 49 and 24 as
        // 25-point hits land.
        GUI.Box(new Rect(screenPosition.x - 50, screenPosition.y - 12, 100-bossattack, 5), GUIContent.none, backgroundStyle); // Change the sizes as needed
        Destroy(backgroundTexture);


    }



    void OnTriggerEnter2D(Collider2D other)
    {
        player player = GameObject.FindWithTag("idplay").GetComponent<player>();


        // One heart comes off, the heart label is refreshed, and the Idle object is pushed three
        // units in the direction set by player.facer.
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


            // At zero hearts the Idle object is hidden, loses its collider and is made kinematic,
            // so physics no longer moves it.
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

                // Starting from 1, four hits give 26, 51, 76 and 101, so the fourth hit kills; the
                // guard keeps the total from growing past 125.
                if (bossattack <= 100)
                {
                    bossattack += 25;
                }


                if (bossattack >= 100)
                {
                    // Disabling the collider stops further trigger hits while the death animation
                    // plays during the five seconds before Destroy.
                    gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    
                    // Counted so that only the first death hit plays the death sound.
                    deathHits++;
                    if (deathHits == 1 && !gamehandler.issound )
                    {
                        deathSound.PlayOneShot(added);
                        deathSound.Play();
                    }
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

        // Negating the x scale mirrors the sprite. lookRight is toggled to match, so the edge
        // checks in Update know which end comes next.
        scale.x *= -1;

        transform.localScale = scale;

        lookRight = !lookRight;

       

    }






}
