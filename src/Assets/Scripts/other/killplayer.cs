using UnityEngine;
using UnityEngine.SceneManagement;

public class killplayer : MonoBehaviour
{
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject == player) {
            // Reloading the active scene resets all level state, including platforms and cannon.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
