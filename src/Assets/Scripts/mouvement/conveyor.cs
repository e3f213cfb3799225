using UnityEngine;

public class conveyor : MonoBehaviour
{
    public int leftorright;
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
            // leftorright is added to player horizontal speed while touching. Exit sets it to 0,
            // not to any earlier value.
            bms.leftrightmod = leftorright;
        }
    }
    private void OnCollisionExit2D(Collision2D other) {
        if (other.collider.gameObject == player) {
            bms.leftrightmod = 0;
        }
    }
}
