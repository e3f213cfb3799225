/*
 * Keeps the camera on the player's x and y every frame, placed 10 units back on z.
 */
using UnityEngine;

public class camera : MonoBehaviour
{
    private string cammode = "onplayer";
    public GameObject player;
    void Update()
    {
        
        if (cammode == "onplayer") {
            gameObject.transform.position = new Vector3(player.transform.position.x, player.transform.position.y, player.transform.position.z -10);
        }
        
         
    }
}
