using UnityEngine;

public class resetcannon : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name == "player") {
            
            // Pickup is destroyed only if the cannon was empty, but resetcannon is called either
            // way. Needs the object named "player".
            if (!other.gameObject.GetComponent<Dash>().incannon) {
                Destroy(gameObject);
            }  
            other.gameObject.GetComponent<Dash>().resetcannon();
        }
    }
}
