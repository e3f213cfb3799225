/*
 * Runs the game from the console. It registers two scene builders: a menu with a Play button, and
 * a tutorial level with a moving player, ground, a wall, a following camera and a reset object. It
 * then loads the menu, runs one frame and prints the state. After that, each input line runs
 * exactly one 0.02 s frame and prints one status line. The word click presses Play, and any other
 * line sets named inputs for that frame only.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.Register("Menu", () =>
{
    var play = new GameObject("Play");
    play.AddComponent<playbutton>().yourButton = play.AddComponent<Button>();
});
SceneManager.Register("Tutorialpt1", () =>
{
    var player = new GameObject("player");
    player.AddComponent<BoxCollider2D>();
    player.AddComponent<Rigidbody2D>();
    player.AddComponent<SpriteRenderer>();
    var movement = player.AddComponent<bettermovement>();
    movement.speed = 10;
    movement.jumpHeight = 15;
    // Host.SetField sets these masks by reflection, which also reaches private fields; each mask
    // holds only the bit of its named layer.
    Host.SetField(movement, "jumpableGround", (LayerMask)(1 << LayerMask.NameToLayer("ground")));
    Host.SetField(movement, "walljumpableGround", (LayerMask)(1 << LayerMask.NameToLayer("wall")));
    // Host.Prefab keeps the prefab out of the scene, so it is neither run nor found, but every
    // Instantiate clone copies its trigger collider.
    movement.resetcannon = Host.Prefab("resetcannon");
    movement.resetcannon.AddComponent<BoxCollider2D>().isTrigger = true;
    movement.outofcannon = new Sprite();
    movement.incannonpic = new Sprite();
    // The ground is 40 wide with its top at y = -0.5, flush with the bottom of the 1×1 player at
    // the origin; the wall at x = 4 spans y -0.5 to 9.5.
    var ground = new GameObject("col") { layer = LayerMask.NameToLayer("ground") };
    ground.transform.position = new Vector3(0, -1, 0);
    ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
    var wall = new GameObject("col") { layer = LayerMask.NameToLayer("wall") };
    wall.transform.position = new Vector3(4, 4.5f, 0);
    wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 10);
    new GameObject("Main Camera").AddComponent<camera>().player = player;
    new GameObject("reset").AddComponent<resetscene>();
});

SceneManager.LoadScene("Menu");
Host.Frame();
Print();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Clearing first means only keys named on this line are held; since GetButtonDown compares
    // with the previous frame, Jump=1 on two lines in a row counts as one press.
    Input.Clear();
    if (line.Trim() == "click")
    {
        // Once Play is gone after loading the level, Find gives null and a click does nothing.
        GameObject.Find("Play")?.GetComponent<Button>().onClick.Invoke();
    }
    else
    {
        foreach (var pair in line.Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = pair.Split('=');
            // For example Horizontal=-1,Jump=1 holds Horizontal at -1 and Jump at 1; a pair
            // without = or with an unparsable number throws and ends the loop.
            Input.Set(parts[0].Trim(), float.Parse(parts[1]));
        }
    }
    Host.Frame();
    Print();
}

void Print()
{
    var scene = SceneManager.GetActiveScene().name;
    var player = GameObject.Find("player");
    if (player == null)
    {
        Console.WriteLine(scene);
        return;
    }
    var velocity = player.GetComponent<Rigidbody2D>().velocity;
    var view = GameObject.Find("Main Camera").transform.position;
    // The Vector2 cast drops the player's z, while the camera position keeps all three axes.
    Console.WriteLine($"{scene}: player at {(Vector2)player.transform.position}, velocity {velocity}, camera at {view}");
}
