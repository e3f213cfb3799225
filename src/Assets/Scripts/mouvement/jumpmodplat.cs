using UnityEngine;

public class jumpmodplat : MonoBehaviour
{
    public int newjumpforce;
    public GameObject player;
    private bettermovement bms;
    // Start is called before the first frame update
    void Start()
    {
        bms = player.GetComponent<bettermovement>();
    }

    // wher does the player exit the plat
    private void OnCollisionEnter2D(Collision2D other) {
        if (other.collider.gameObject == player) {
            // Leaving resets to 15, the same value bettermovement uses for "col".
            bms.jumpHeight = newjumpforce;
        }
    }
    private void OnCollisionExit2D(Collision2D other) {
        if (other.collider.gameObject == player) {
            bms.jumpHeight = 15;
        }
    }
    /// <summary>
    /// Reached by bettermovement through SendMessage("update"), so the name must stay.
    /// </summary>
    public void update() {
        bms.jumpHeight = newjumpforce;

    }
}
