/*
 * Starts a linked moveingplatform 0.25 s after the player enters this trigger. It sets started and
 * calls resetturnaround to begin the back-and-forth cycle.
 */
using UnityEngine;

public class startmovement : MonoBehaviour
{
    public GameObject player;
    public GameObject thingtomove;
    private moveingplatform mp;
    // Start is called before the first frame update
    void Start()
    {
        mp = thingtomove.GetComponent<moveingplatform>();
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject == player) {
            Invoke("start", 0.25f);
        }
    }
    
    private void start() {
        mp.started = true;
        mp.resetturnaround();
    }

}
