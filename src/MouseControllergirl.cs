/*
 * Controls a captive character that becomes passable once the static cage.isdedorc flag turns
 * true: its collider then becomes a trigger. When the object named Idle touches it, the scene
 * object named cage is moved three units to its right. invs hides the character after a one-second
 * delay.
 */
using UnityEngine;
using System.Collections;

public class MouseControllergirl : MonoBehaviour {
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
    private GameObject cageObject;
    // 시작할 때 호출됩니다.
    void Start()
    {
        spdef = sp;
        targetPosition = transform.position;
        animator = GetComponent<Animator>();
        // Looked up by name once here; OnTriggerEnter2D moves it, so a scene object named cage
        // must exist by then.
        cageObject= GameObject.Find("cage");
    }

    IEnumerator Startcreate()
    {

        yield return new WaitForSeconds(5);
        i++;
    }

    void Awake()
    {


        danger = GetComponent<AudioSource>();
    }



    // 무적 함수
    public IEnumerator Startinv(GameObject gm)
    {

        // After one second the target object's sprite is hidden and its collider disabled, but the
        // object itself stays active.
        yield return new WaitForSeconds(1);
        gm.GetComponent<SpriteRenderer>().enabled = false;
        gm.GetComponent<Collider2D>().enabled = false;


    }

    public void invs()
    {
        StartCoroutine(Startinv(gameObject));
    }

    // 일정간격으로 호출됩니다.
    void FixedUpdate()
    {

    }

    private void Update()
    {

        if (cage.isdedorc)
        {
            // As a trigger, the collider no longer blocks the player and instead raises
            // OnTriggerEnter2D.
            GetComponent<BoxCollider2D>().isTrigger = true;
        }

    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.name == "Idle" && cage.isdedorc)
        {
            cageObject.transform.position = new Vector3(transform.position.x + 3, transform.position.y, transform.position.z);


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
