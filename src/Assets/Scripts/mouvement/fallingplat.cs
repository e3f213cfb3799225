/*
 * Makes a platform sink once the player lands on it and carries the player down with it. Landing
 * starts a per-frame coroutine that makes the fall roughly one unit per second faster each frame
 * until it passes maxspeed. The coroutine stops when the player leaves. Touching the assigned
 * tilemap turns the platform's collider into a trigger so the platform falls through.
 */
using System.Collections;
using UnityEngine;

public class fallingplat : MonoBehaviour
{
    public GameObject player;
    public GameObject tilemap;
    private Rigidbody2D rb;
    private Rigidbody2D playerrb;
    private BoxCollider2D playerbox;
    private BoxCollider2D box;
    public bool started;
    public float maxspeed;
    private bettermovement bms;
    // Start is called before the first frame update
    void Start()
    {
        playerrb = player.GetComponent<Rigidbody2D>();
        playerbox = player.GetComponent<BoxCollider2D>();
        rb = gameObject.GetComponent<Rigidbody2D>();
        box = gameObject.GetComponent<BoxCollider2D>();
        bms = player.GetComponent<bettermovement>();
    }
    private void OnCollisionEnter2D(Collision2D other) {
        if (other.collider.gameObject == player) {
            started = true;
            StartCoroutine(update());
        } else if (other.collider.gameObject == tilemap) {
            box.isTrigger = true;
        }
    }
    
    private void OnCollisionExit2D(Collision2D other) {
        if (other.collider.gameObject == player) {
            started = false;
        }
    }
    private IEnumerator update() {
        while (started) {
            if (rb.velocity.y > -maxspeed) {
                rb.velocity = new Vector2(0, ( -1 + rb.velocity.y) + Time.deltaTime / 8);
            }
            if (bms.IsGrounded()) {
                updateplayerpos();
            }
            yield return null;
        }

    }
    private void updateplayerpos() {
        // While the player stands on something and isn't holding jump, their vertical speed is set
        // to the platform's. This keeps them from separating from the platform as it falls.
        if (Physics2D.BoxCast(playerbox.bounds.center, playerbox.bounds.size, 0f, Vector2.down, .025f) && Input.GetAxis("Jump") != 1) {
            player.GetComponent<Rigidbody2D>().velocity = new Vector2(player.GetComponent<Rigidbody2D>().velocity.x, rb.velocity.y);
        }
        
    }
}
