/*
 * Reloads the scene that was active at wake-up on every frame the Reset button is held, which
 * restarts the level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class resetscene : MonoBehaviour
{
    private string currentscene;
    private void Awake() {
        currentscene = SceneManager.GetActiveScene().name;
    }


    void Update()
    {
        if(Input.GetButton("Reset")) 
        { 
            SceneManager.LoadScene(currentscene); 
        }
    }
}
