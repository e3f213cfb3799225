/*
 * Slows falling against side walls and lets the player kick off them a limited number of times,
 * but only after the dash charge is spent (Dash.incannon false). Box casts 0.2 units to the left
 * and right detect a wall. Leaving the wall restores gravity 1 and refills five jumps.
 */
using UnityEngine;

public class Walljump : MonoBehaviour
{
    [SerializeField]private LayerMask walljumpableGround;
    private BoxCollider2D coll;
    private bool incannon;
    private bool canwalljump;
    private Rigidbody2D rb;
    private float direction;
    public float jumpoffspeedy;
    public bool walljumping;
    public int walljumpsleft = 5;
    private void Awake() {
        coll = gameObject.GetComponent<BoxCollider2D>();
        rb = gameObject.GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        canwalljump = gameObject.GetComponent<Dash>().incannon;
    
        if (IsTouchingSide() && !canwalljump) {
            rb.gravityScale = 0.25f;
            

            
            if (Input.GetButtonDown("Jump") && walljumpsleft > 0) {
                walljumping = true;
                // For 0.25 s the walljumping flag blocks Leftright steering. The kick goes against
                // the current direction, so direction 1 gives x velocity -10.
                Invoke("stopwalljump", 0.25f);
                rb.velocity = new Vector2(-10 * gameObject.GetComponent<Leftright>().direction, jumpoffspeedy);
                walljumpsleft -= 1;
            }
        } else {
            rb.gravityScale = 1f;
            walljumpsleft = 5;
        }
        
    }
    private void stopwalljump() {
        walljumping = false;
    }
    private bool IsTouchingSide() {
        return Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.right, .2f, walljumpableGround) || Physics2D.BoxCast(coll.bounds.center, coll.bounds.size, 0f, Vector2.left, .2f, walljumpableGround);
    }
}
