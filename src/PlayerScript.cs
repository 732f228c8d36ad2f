/*
 * Drives the runner: a forward velocity that rises with play time is applied every frame, space or
 * a click jumps only when touching the ground layer, and the down arrow forces a fall.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public float speed;
    public float jumpHeight; 
    public float gravity;
    private Rigidbody2D myRigidbody;
    public float time;

    public bool grounded;
    public LayerMask whatIsGround;
    private Collider2D myCollider;

    // Start is called before the first frame update
    void Start()
    {
        myRigidbody = GetComponent<Rigidbody2D>();
        myCollider = GetComponent<Collider2D>();
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if(speed < 23)
        {
            // Acceleration grows with play time, e.g. 0.2 per second at 30 seconds; speed stops
            // rising once it reaches 23.
            speed += (time / 150) * Time.deltaTime;
        }

        myRigidbody.velocity = new Vector2(speed, myRigidbody.velocity.y);

        if(Input.GetKeyDown(KeyCode.Space) || Input.GetMouseButtonDown(0))
        {
            if(grounded)
            {
                myRigidbody.velocity = new Vector2(myRigidbody.velocity.x, jumpHeight);
            }
            
        }

        if(Input.GetKeyDown(KeyCode.DownArrow))
        {
            myRigidbody.velocity = new Vector2(myRigidbody.velocity.x, -gravity);
        }

        // Checked after the input, so a jump uses the previous frame's ground contact.
        grounded = Physics2D.IsTouchingLayers(myCollider, whatIsGround);
    }
}
