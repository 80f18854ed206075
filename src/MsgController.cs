using UnityEngine;

/// <summary>
/// The parcel: hidden until the plane reaches the dropzone, then shown where the plane is, and
/// reports its landing.
/// </summary>
[RequireComponent(typeof(Rigidbody2D))]

public class MsgController : MonoBehaviour
{
    public float downForce;
    public Vector3 startPos;
    Rigidbody2D rigbdy;
    Quaternion forwardRotation;
    Renderer rend;
    AudioSource aud;
    public float speed;
    PlaneController plnCon;

    public delegate void MsgDelegate();
    public static event MsgDelegate OnParcelLanded;


    // procedure come from PlaneController during its OnCollisionActive event

    void OnEnable()
    {
        // Subscribed here because Start deactivates this object, and OnCollisionActive has to
        // reactivate it; removed first so that each reactivation keeps a single handler.
        PlaneController.OnCollisionActive -= OnCollisionActive;
        PlaneController.OnCollisionActive += OnCollisionActive;
        startPos = transform.position;
        Debug.Log("Position onEnable: "  + startPos) ;
    }

	// at this point MsgController is supplided with plane coordinates. 
	// At DropZone Active Parcel will be positioned at a predetermined X-Coordinate
	// and directly right of the passing plane (Y-Coordinate)

    void OnCollisionActive()
    {

        gameObject.SetActive(true);
        rigbdy.simulated = true;

        rend.material.color = new Color(1.0f, 1.0f, 1.0f);
        rigbdy.velocity = transform.right * speed;

        Debug.Log("Position OnCollisionActive: " + startPos);

        // V3pos is a Vector2, so z becomes 0.
        transform.localPosition = plnCon.V3pos ;
        Debug.Log("PlaneController: " + plnCon.V3pos);
        aud.Play();
    }

    // Start is called before the first frame update
    void Start()
    {
        rigbdy = GetComponent<Rigidbody2D>();

        rend = GetComponent<Renderer>();

        aud = GetComponent<AudioSource>();

        plnCon = PlaneController.Instance;

        // No physics until the plane reaches the dropzone; OnCollisionActive turns it on.
        rigbdy.simulated = false;     // *** disabled in this game

        rend.material.color = new Color(0.0f, 0.3f, 0.0f);

        gameObject.SetActive(false);  // at this point Parcel is invisible for user

        forwardRotation = Quaternion.Euler(0.0f, 0.0f, 40f);

    }

    // Update is called once per frame
    void Update()
    
    {

        // Spins the parcel 50 degrees a second around z.
        transform.Rotate(Vector3.forward * 50f * Time.deltaTime, Space.World);

    }


    void OnTriggerEnter2D(Collider2D col)

    // responds by these events only if 
    // IsTrigger = ON and RigidBody2D is ON

    {
        Debug.Log("OnTriggerEnter2D called");

        if (col.gameObject.tag == "Plane")
        {
            Debug.Log("Collided with Plane");

            rigbdy.simulated = true;
        }

        if (col.gameObject.tag == "Dropzone")
        {
            Debug.Log("Dropzone reached");

            rigbdy.simulated = true;
        }

        if (col.gameObject.tag == "Groundzone")
        {
            Debug.Log("Collided with Ground");

            rigbdy.simulated = false;

            // Throws if nothing has subscribed; GameManager, InputFieldController and TextPlayer
            // subscribe in OnEnable.
            OnParcelLanded.Invoke();      // works

            // Deactivating after Invoke lets the subscribers run before the parcel disappears.
            gameObject.SetActive(false);  // if yes - Parcel is not visible any longer!
        }

    }

    
    void OnCollisionEnter2D(Collision2D coll)

    // responds by these events only if 
    // IsTrigger = OFF and RigidBody2D is ON

    {

        Debug.Log("On CollisionEnter2D called");

        if (coll.gameObject.tag == "Plane")
        {
            Debug.Log("Collided with Plane");

            rigbdy.simulated = true;

            rend.material.color = new Color(1.0f, 1.0f, 1.0f);

            gameObject.SetActive(true);
        }

        if (coll.gameObject.tag == "Dropzone")
        {
            Debug.Log("Collided with Dropzone");

            rigbdy.simulated = true;
        }

        if (coll.gameObject.tag == "Groundzone")
        {
            Debug.Log("Collided with Groundzone");

            rigbdy.simulated = false;
        }

    }

    
}
