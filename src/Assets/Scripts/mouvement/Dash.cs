/*
 * Gives the player one airborne dash per cannon charge. A Dash press while not grounded and still
 * in the cannon starts two coroutines together: one pushes velocity every frame, the other ends
 * the dash after timed waits. The sprite changes to show the charge is spent, and resetcannon
 * restores it. Leftright reads the public locked flag to pause its own steering.
 */
using System.Collections;
using UnityEngine;

public class Dash : MonoBehaviour
{

    public GameObject prefab;
    private GameObject cannon;
    private bool madecannon;
    private bool isjumping;

    private float direction;
    private bool isdashing;

    public float dashtime;

    private SpriteRenderer SR;
    public Sprite outofcannon;
    public Sprite incannonpic;

    private bool dashing;
    private Rigidbody2D rb;
    public bool incannon = true;
    public bool locked;
    public float Jumpaxisraw;
    private float ymultiplier;
    
    // rb for it
    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        SR = gameObject.GetComponent<SpriteRenderer>();
    }

    
    void Update()
    {
        //jump and dash moudle stuff get them
        Jumpaxisraw = Input.GetAxisRaw("Jump");
        isjumping = gameObject.GetComponent<jump>().timerstarted;
        isdashing = Input.GetButtonDown("Dash");

        
        if (isdashing && !gameObject.GetComponent<jump>().IsGrounded() && incannon) {
            StartCoroutine(dash());
            StartCoroutine(stop());
        }

    }

    
    // starts the dash movement
    // uses the leftright movement mod to work out speed
    private IEnumerator dash() {
        // A downward jump axis (negative) makes the vertical part of the dash point down; any
        // other value, including zero, keeps it upward.
        if (Jumpaxisraw < 0) {
            ymultiplier = -1;
        } else {
            ymultiplier = 1; 
        }
        locked = true;
        dashing = true;
        incannon = false;
        SR.sprite = outofcannon;
        
        // Leftright's direction is read again every frame, so steering changes the dash
        // mid-flight. With direction 1 and jump held the velocity is (40, 35), with direction 0 it
        // is (0, 35), and with direction -1 and no jump it is (-40, 0).
        while (dashing) {
            direction = gameObject.GetComponent<Leftright>().direction;
            

            if (direction != 0 && Jumpaxisraw == 1){
                Debug.Log("dia");
                rb.velocity = new Vector2(40 * direction, 35 * ymultiplier);
            }
            else if (direction == 0) {
                        Debug.Log("up");
                        rb.velocity = new Vector2(0, 35 * ymultiplier);
                    }
                else {
                        Debug.Log("leftright");
                        rb.velocity = new Vector2(40 * direction, 0);
                    }

            yield return null ;
        }
    }
    // stops movement after a while n stuffs
    private IEnumerator stop () {
            // The lock clears after 0.15 s, which frees Leftright steering. The dash loop keeps
            // pushing for another 0.15 s, then velocity is zeroed.
            yield return new WaitForSeconds(0.15f);
            locked = false;
            yield return new WaitForSeconds(0.15f);
            dashing = false;
            rb.velocity = new Vector2(0,0);
    }
    /// resets cannon soo you can dash again
    public void resetcannon() {
        
        incannon = true;
        SR.sprite = incannonpic;
    }
}
