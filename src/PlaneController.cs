/*
 * Raises two static events from trigger contacts. Entering a Dropzone records a point offset from
 * the plane and raises OnCollisionActive, and entering an Outzone raises OnOutzone. Instance holds
 * the last plane awakened so that listeners can read the recorded point through V3pos. Solid
 * collisions are only logged.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]

public class PlaneController : MonoBehaviour
{
    Rigidbody2D rigbdy;
    Vector3 v3pos;


    public static PlaneController Instance;

    public delegate void GameDelegate();

    public static event GameDelegate OnCollisionActive;
    public static event GameDelegate OnOutzone;

    // a SINGLETON in C#  

    private void Awake()
    {
       Instance = this;
    }

    /// <summary>
    /// Returns the stored Vector3 as a Vector2, dropping z; its value changes only on a Dropzone
    /// trigger.
    /// </summary>
    public Vector2 V3pos{ get{return v3pos;}}



    // Start is called before the first frame update
    // a true SINGLETON unfortunately  *** 

    void Start()
    {
        rigbdy = GetComponent<Rigidbody2D>();
    }


    void Update()
    {
    }

    //////////////////////////////////////////////////// touch controls
    // performs like a switch onTrigger only    

    void OnTriggerEnter2D(Collider2D col)
    {
        Debug.Log("OnTriggerEnter2D called");

        if (col.gameObject.tag == "Dropzone")
        {
            Debug.Log("Dropzone reached");

            v3pos = transform.localPosition;
            // Moves the point 5 units left along local x, so a plane at (12, 3, 0) gives (7, 3,
            // 0).
            v3pos.x -= 5f;

            // v3pos is set before the event is raised, so handlers that read V3pos get this drop's
            // point.
            OnCollisionActive.Invoke();
        }

        if (col.gameObject.tag == "Outzone")
        {
            Debug.Log("Outzone reached");

            OnOutzone.Invoke();
        }

    }

    //////////////////////////////////////////////////// collision controls

    void OnCollisionEnter2D(Collision2D coll)
    {

        Debug.Log("On CollisionEnter2D called");

        if (coll.gameObject.tag == "Message")
        {
            Debug.Log("Collided with Message");
        }

        if (coll.gameObject.tag == "Dropzone")
        {
            Debug.Log("Collided with Dropzone");
        }

    }

}
