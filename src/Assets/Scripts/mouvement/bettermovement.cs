/*
 * Drives the whole player from one FixedUpdate: running (slower in the air), one air dash per
 * cannon charge, spawning a cannon-reset pickup, ground jumps and wall jumps. Short box casts
 * against the serialized layer masks find ground and walls. Surfaces jumped from are sent an
 * update message unless they are named col, which lets such objects change jumpHeight. preaxis
 * keeps the last step's input, so a held jump does not fire again on one-way platforms or walls.
 * Invoke timers clear the dash, wall-jump and reset flags.
 */
using UnityEngine;
public class bettermovement : MonoBehaviour
{
    [SerializeField]private LayerMask jumpableGround;
    [SerializeField]private LayerMask walljumpableGround;

    private Rigidbody2D rb;
    private BoxCollider2D coll;
    private SpriteRenderer SR; 
    /// <summary>
    /// Holds the previous FixedUpdate's Horizontal, Dash, Reset cannon and Jump values, in that
    /// order. They are written at the end of each step.
    /// </summary>
    private float[] preaxis = new float[4];

    // axis rien = 0, a gauche = -1, a droite = 1
    // dash = 0, dash = 1
    // pas reset cannon = 0, reset cannon = 1
    // jump = 0 = 0, jump = -1 (press) = -1, jump = 1 press continue = 1
    // vars:
    // pre axis 0 = ax1, 1 = ax2 and so on so on.
    // facing right 1 = right, -1 = left.
    public float leftrightmod;

    public GameObject resetcannon;
    public Sprite outofcannon;
    public Sprite incannonpic;
    private int facingright = 1;
    private bool incannon = true;
    
    public float jumpHeight;
    public float speed;
    private bool isdashing;
    private bool dashagain;
    private bool iswalljumping;
    private bool isresettingcannon;
    void Start()
    {
        coll = GetComponent<BoxCollider2D>();
        rb = GetComponent<Rigidbody2D>();
        SR = GetComponent<SpriteRenderer>();
    }

    private void FixedUpdate() {
        // Steering is skipped while a dash or wall jump owns the velocity, so their launch speeds
        // are not overwritten.
        if (!isdashing && !iswalljumping ) {
            float movement = Input.GetAxis ("Horizontal");
            if (movement > 0) {
                facingright = 1;
            } else if (movement < 0) {
                facingright = -1;
            }
            if (!IsGrounded()) {
                rb.velocity = new Vector2(movement * speed * 0.65f + leftrightmod, rb.velocity.y);
            } else {
                rb.velocity = new Vector2(movement * speed + leftrightmod, rb.velocity.y);
            }
            
            
        }
        // dashagain becomes true only while grounded and is cleared when a dash ends. That allows
        // at most one dash per trip through the air, and the cannon charge is also required.
        if (Input.GetAxis ("Dash") == 1 && !isdashing && dashagain && !IsGrounded() && incannon) {
            isdashing = true;
            SR.sprite = outofcannon; 
            incannon = false;
            rb.gravityScale = 0f;
            // With jump held and the stick past 0.5, the dash goes diagonally at (40*facing, 35).
            // A stick under 0.5 goes straight up at (0, 35). Otherwise the dash is flat at
            // 40*facing.
            if (Input.GetAxis ("Jump") == 1 && Mathf.Abs(Input.GetAxis("Horizontal")) > 0.5) {
                    rb.velocity = new Vector2(40 * facingright, 35);
                } else if (Mathf.Abs(Input.GetAxis("Horizontal")) < 0.5) {
                    rb.velocity = new Vector2(0, 35);
                } else {
                    rb.velocity = new Vector2(40 * facingright, 0);
                }
            

            // Gravity stays zero for the 0.3 s dash. After that, stopdashing zeroes velocity and
            // sets gravity to 2.
            Invoke("stopdashing", 0.3f);
            preaxis[1] = Input.GetAxis("Horizontal");
        } 
        if (!isresettingcannon && Input.GetAxis ("Reset cannon") == 1 && !incannon) {
            isresettingcannon = true;
            
            // The reset pickup appears 11 units above the player, and no other pickup can be
            // spawned for 5 s.
            Invoke("resetcannontime", 5f);
            Instantiate(resetcannon, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 11, gameObject.transform.position.z), Quaternion.identity);
        }


        if (IsGrounded()) {
            dashagain = true;
            isdashing = false;
            
            if (Input.GetAxis ("Jump") == 1) {
                GameObject ground = Physics2D.BoxCast (coll.bounds.center, coll.bounds.size, 0f, Vector2.down, .025f, jumpableGround).collider.gameObject;
                if (ground.tag == "onewayplat") {
                    // On one-way platforms the jump fires only if jump was not already held on the
                    // last step, so holding jump does not bounce repeatedly.
                    if (preaxis[3] != 1) {
                        if (ground.name != "col") {
                                ground.SendMessage("update");
                            } else {
                                // A surface named col sets jumpHeight to 15, the same value
                                // jumpmodplat restores when the player leaves it.
                                jumpHeight = 15;
                            }
                        rb.velocity = new Vector2(0, jumpHeight);
                    }
                } else {
                    if (ground.name != "col") {
                                ground.SendMessage("update");
                            } else {
                                jumpHeight = 15;
                            }
                    rb.velocity = new Vector2(0, jumpHeight);
                }
            } 
            
        } 
        
        if (!incannon && IsTouchingSide()) {
            // Against a wall with the cannon spent, falling speed is capped at 5 units per second;
            // upward speed is left alone.
            rb.velocity = new Vector2(rb.velocity.x, Mathf.Clamp(rb.velocity.y, -5, float.MaxValue) );
            // A wall jump needs a fresh jump press and at least half a unit of clearance below the
            // player.
            if (Input.GetAxis("Jump") == 1 && !NearGround() && preaxis[3] != 1) {
                iswalljumping = true;
                RaycastHit2D hitr = Physics2D.BoxCast (coll.bounds.center, coll.bounds.size, 0f, Vector2.right, .01f, walljumpableGround);
                RaycastHit2D hitl = Physics2D.BoxCast (coll.bounds.center, coll.bounds.size, 0f, Vector2.left, .01f, walljumpableGround);
                if (hitl && hitl.collider.gameObject.name != "col") {
                    hitl.collider.gameObject.SendMessage("update");
                } else if (hitr && hitr.collider.gameObject.name != "col") {
                    hitr.collider.gameObject.SendMessage("update");
                }
                // Kicks away from the facing side at two thirds of the height. With jumpHeight 15
                // and facing right, the velocity is (-15, 10).
                rb.velocity = new Vector2(jumpHeight * -1 * facingright, jumpHeight / 1.5f);
                Invoke("walljumptimer", 0.2f);
            }

        }
        
        preaxis[0] = Input.GetAxis("Horizontal");
        preaxis[1] = Input.GetAxis("Dash");
        preaxis[2] = Input.GetAxis("Reset cannon");
        preaxis[3] = Input.GetAxis("Jump");
        
    }
    public bool IsGrounded() {
        return Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.down, .025f, jumpableGround);
    }
    private bool NearGround() {
        return Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.down, .5f, jumpableGround);
    }
    public bool Isontopofsomething() {
        return Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.down, .025f);
    }
    private bool IsTouchingSide() {
        return Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.right, .01f, walljumpableGround) || Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.left, .01f, walljumpableGround);
    }

    private void OnTriggerEnter2D(Collider2D other) {
        // The pickup is recognised by the name Unity gives an instantiated copy of a prefab called
        // resetcannon.
        if (other.gameObject.name == "resetcannon(Clone)") {
            incannon = true;
            SR.sprite = incannonpic;
            Destroy(other.gameObject);
        }
    }
    private void stopdashing() {
        
        rb.velocity = new Vector2(0,0);
        isdashing = false;
        dashagain = false;
        rb.gravityScale = 2f;
    }
    private void resetcannontime() {
        isresettingcannon = false;
    }
    private void walljumptimer() {
        iswalljumping = false;
    }
}
