using UnityEngine;

public class Leftright : MonoBehaviour
{
    private float counter;
    private float movement;
    public float direction;
    private Rigidbody2D rb;
    
    // rb for it
    void Awake()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
    }
    void Update()
    {
        
        movement = Input.GetAxisRaw ("Horizontal");
        
            
    }

    // physics so it uses the fixed update func
    private void FixedUpdate() {
        // if not dashing and not wall jumping
        if (!gameObject.GetComponent<Walljump>().walljumping) {
            // Dash.locked covers the first 0.15s of a dash so steering does not overwrite the dash
            // velocity.
            if (!gameObject.GetComponent<Dash>().locked) {
                
                // Reversing is not instant: direction must decay to 0 through slowdown before the
                // other side can be taken.
                if (movement > 0.5 && direction != -1) {
                    direction = 1;
                    
                    speedup();
                    
                } else if (movement < -0.5 && direction != 1) {
                    direction = -1;
                    speedup();
                } else {
                    
                    slowdown();
                    
                }
            }
        } else {
            // Resetting the ramp makes movement after a wall jump start again from the slow end.
            counter = 0;
            movement = 0;
        }
    }
    
    // if moves in one direction form start, speed up
    // linear is to fast adding gravity to fix it and gave flattening version so i v2.
    // 1 + (float)System.Math.Pow(10, counter + 0.5) * direction  is the new formula
    private void speedup() {
        if (counter < 0.5) {
            counter += Time.fixedDeltaTime;
        }
            
        // counter stops near 0.5, so speed runs from 1 + 10^0.5 ≈ 4.16 up to about 11. The 1 is
        // not multiplied by direction, so going left peaks near -10.
        rb.velocity = new Vector2(1 + (float)System.Math.Pow(10, counter + 0.5) * direction, rb.velocity.y);
    }
    // stops if holfd back movement or started from start
    private void slowdown() {
        if (counter <= 0) {
            direction = 0;
        } else {
            // Decelerates twice as fast as it ramps up. Below 0.05 it snaps horizontal speed to 0.
            counter -= Time.fixedDeltaTime * 2;
            
            rb.velocity = new Vector2(1 + (float)System.Math.Pow(10, counter + 0.5) * direction, rb.velocity.y);
            if (counter < 0.05) {
                rb.velocity = new Vector2(0, rb.velocity.y);
                counter = 0;
            }


        }
    }
}
