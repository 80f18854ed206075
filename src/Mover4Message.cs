using UnityEngine;

/// <summary>
/// Same as Mover: a constant velocity along local right for the message object.
/// </summary>
public class Mover4Message : MonoBehaviour
{
    // velocity is not only hold-on and direction but: SPEED >> SPEED(including direction)
    // see http://forum.unity.com/threads/what-is-the-point-of-rigidbody-velocity.179267/

    public float speed;
    float currentSpeed;

    // Start is called before the first frame update
    void Start()
    {
        Move();
    }


    public void Move()
    {
        Rigidbody2D rbleft = GetComponent<Rigidbody2D>();

        // This zero velocity is replaced by the next line straight away.
        rbleft.velocity = transform.right * 0; // STOP ===> use rbleft.velocity = - transform.right * 0; !!!

        rbleft.velocity = transform.right * speed;
    }

}
