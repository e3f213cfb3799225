/*
 * Moves a platform back and forth along one axis at a fixed speed, reversing every whenturnaround
 * / speed seconds. It starts at scene start when passivemove is set, or otherwise on the player's
 * first contact; startmovement can also start it. resetturnaround and turnaround schedule each
 * other through Invoke. Clearing started, as spike does, stops the chain at the next reversal.
 */
using UnityEngine;

public class moveingplatform : MonoBehaviour
{
    public GameObject player;
    /// <summary>
    /// Any value other than up, down or right moves the platform left.
    /// </summary>
    public string direction;
    public float whenturnaround;
    public float speed;
    private Rigidbody2D rb;
    public bool started;
    public bool passivemove;
    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
        if (passivemove) {
            started = true;
            update();
        }
    }

        void OnCollisionEnter2D(Collision2D other) {
        if (other.collider.gameObject == player && !started && !passivemove) {
            started = true;
            update();
        }
    }
    public void resetturnaround() {
        if (started) {
            if (direction == "up") {
                rb.velocity = Vector2.up * speed;
            } else if (direction == "down") {
                rb.velocity = Vector2.down * speed;
            } else if (direction == "right") {
                rb.velocity = Vector2.right * speed;
            } else {
                rb.velocity = Vector2.left * speed;
            }
            // whenturnaround works as a distance: 6 units at speed 2 gives a 3 s leg.
            Invoke("turnaround", whenturnaround / speed);
        }
    }
    private void turnaround() {
        if (started) {
            if (direction == "up") {
                rb.velocity = Vector2.down * speed;
            } else if (direction == "down") {
                rb.velocity = Vector2.up * speed;
            } else if (direction == "right") {
                rb.velocity = Vector2.left * speed;
            } else {
                rb.velocity = Vector2.right * speed;
            }
            Invoke("resetturnaround", whenturnaround / speed);
        }
    }

    private void update() {
        resetturnaround();
        Invoke("turnaround", whenturnaround / speed);



    }
}
