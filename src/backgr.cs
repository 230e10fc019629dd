using UnityEngine;

/// <summary>
/// Background that eases toward the target each physics step.
/// </summary>
public class backgr : MonoBehaviour
{

    public Transform target;
    private float smooth = 1.0f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {

        // Eases toward the target less the offset, so the offset is kept and does not build up.
        transform.position = Vector3.Lerp(transform.position, target.position - new Vector3(0, 0.2f, 0.1f), smooth * Time.deltaTime);

    }
}
