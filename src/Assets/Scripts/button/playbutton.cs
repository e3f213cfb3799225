/*
 * Wires the assigned button's click event so that pressing it loads the scene named Tutorialpt1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class playbutton : MonoBehaviour
{
    public Button yourButton;
    //button
    void Start()
    {
        yourButton.GetComponent<Button>().onClick.AddListener(TaskOnClick);
    }

    void TaskOnClick()
    {
        SceneManager.LoadScene("Tutorialpt1");
    }
}
