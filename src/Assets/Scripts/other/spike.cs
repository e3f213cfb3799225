/*
 * When anything enters its trigger, stops the moveingplatform on the same object, zeroes its
 * velocity and puts it back at its starting position.
 */
using UnityEngine;

public class spike : MonoBehaviour
{
    private Vector3 startpos;
    private moveingplatform mp;
    // Start is called before the first frame update
    void Start()
    {
        mp = gameObject.GetComponent<moveingplatform>();
        startpos = gameObject.transform.position;
    }

    private void OnTriggerEnter2D(Collider2D other) {
        mp.started = false;
        mp.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        gameObject.transform.position = startpos;
        
    }
}
