/*
 * Loads the scene named in nextlvl as soon as the assigned player object enters this trigger.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class exitlevel : MonoBehaviour
{
    public GameObject player;
    public string nextlvl;

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject == player) {
            SceneManager.LoadScene(nextlvl);
        }
    }
}
