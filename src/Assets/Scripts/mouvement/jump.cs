using UnityEngine;

public class jump : MonoBehaviour
{
    [SerializeField]private LayerMask jumpableGround;
    private BoxCollider2D coll;

    public float jumptimer;
    private float oggravity;
    public float jumpHeight;
    public bool startjump;
    public bool endjump;
    public bool timerstarted;
    private float timer;
    private float jumpaxis;
    private Rigidbody2D rb;
    private void Awake() {
        coll = GetComponent<BoxCollider2D>();
        rb = gameObject.GetComponent<Rigidbody2D>();
        oggravity = rb.gravityScale;
        timer = jumptimer;
    }
    void Update()
    {

        // gets the jump axis
        jumpaxis = Input.GetAxisRaw ("Jump");

        // gets if playr wants to jump
        if (jumpaxis == 1) {
            // Flags are set in Update and consumed in FixedUpdate, so presses between physics
            // steps are kept.
            startjump = true;
        } 
        // gets if player wants to continue jump
        if (jumpaxis == 0 && startjump) {
            // A release after a press marks the jump to be cut.
            endjump = true;
        } 
        
    }
    private void FixedUpdate() {
        // if in jumppable grounded
        if (IsGrounded()) {
            // if is starting to jump make it jump anr reset
            if (startjump) {
                rb.velocity = new Vector2(rb.velocity.x, jumpHeight);
                startjump = false;
            } else {
                // if on ground but not trying to jump but seemd you try to jump when on  ground and jaunts up bit
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }
        }
        
        // if wants to end jump and is not at max height
        if (endjump && rb.velocity.y > 0) {
            // Releasing while still rising stops the ascent. endjump is cleared only here.
            rb.velocity = new Vector2(rb.velocity.x, 0);
            endjump = false;
            startjump = false;
        }
    }
    public bool IsGrounded() {
        return Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.down, .025f, jumpableGround);
    }
}
