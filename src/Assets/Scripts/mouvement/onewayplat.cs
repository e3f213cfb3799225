/*
 * Lets the player drop through or stand on a one-way platform. A downward jump axis (-1) sets the
 * PlatformEffector2D surface arc to 0 for one second, then back to 118. Each frame the platform
 * goes on the jumponly layer while the player's center is above its top, so it counts as jumpable
 * ground; otherwise it goes on the Default layer.
 */
using System.Collections;
using UnityEngine;

public class onewayplat : MonoBehaviour
{
    public GameObject playercollider;
    private bool coliding;
    private void Update() {
        if (Input.GetAxisRaw("Jump") == -1) {
            StartCoroutine(DisableColl());
        }
        Debug.Log(gameObject.transform.position.y + gameObject.transform.lossyScale.y);
        Debug.Log(playercollider.transform.position.y);
        
        if (playercollider.transform.position.y > gameObject.transform.position.y + (gameObject.transform.lossyScale.y / 2 + playercollider.transform.lossyScale.y / 2) - 0.1f) {
            gameObject.layer = LayerMask.NameToLayer("jumponly");
        } else {
            
            gameObject.layer = LayerMask.NameToLayer("Default");
        }
    }
    private void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.tag == "Player") {
            coliding = true;
        }
    }

    private void OnCollisionExit2D(Collision2D other) {
        if (other.gameObject == playercollider) {
            coliding = false;
        }
    }

    private IEnumerator DisableColl() {
        Debug.Log("DisableColl");
        gameObject.GetComponent<PlatformEffector2D>().surfaceArc = 0;
        yield return new WaitForSeconds(1);
        gameObject.GetComponent<PlatformEffector2D>().surfaceArc = 118;

    }
}
