/*
 * Base class for the xUnit tests, giving each test an empty scene and helpers that build players,
 * ground, walls and a configured mover. All tests share static state: the scene list, Input,
 * pending invokes and layer names. That shared state is why parallel runs are disabled. There are
 * no contacts in the host, so tests advance time with Frames and fire collision and trigger
 * messages through Collide.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Level
{
    /// <summary>
    /// No builder is registered for Test, so loading it only clears the scene. The frame after
    /// clearing input then drops invokes and coroutines whose owners left with the old scene, and
    /// snapshots no held keys for GetButtonDown.
    /// </summary>
    public Level()
    {
        SceneManager.LoadScene("Test");
        Input.Clear();
        Host.Frame();
    }

    /// <summary>
    /// Each frame is 0.02 s, so Frames(50) covers one second.
    /// </summary>
    protected static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            Host.Frame();
        }
    }

    /// <summary>
    /// The collider is width by height and centered on (x, y); NameToLayer adds an unknown layer
    /// name, so any name works.
    /// </summary>
    protected static GameObject Box(string name, float x, float y, float width = 1, float height = 1, string layer = "Default")
    {
        var box = new GameObject(name) { layer = LayerMask.NameToLayer(layer) };
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return box;
    }

    protected static GameObject Player(float x = 0, float y = 0)
    {
        var player = Box("player", x, y);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        return player;
    }

    /// <summary>
    /// A 40 by 1 strip at y = -1 has its top at -0.5, exactly under a 1×1 player at the origin.
    /// </summary>
    protected static GameObject Ground(float y = -1, string name = "col")
    {
        return Box(name, 0, y, 40, 1, "ground");
    }

    protected static LayerMask Mask(string layer)
    {
        return 1 << LayerMask.NameToLayer(layer);
    }

    /// <summary>
    /// Configured like the player in the example's tutorial scene: speed 10, jump 15, ground and
    /// wall masks, and a reset-cannon prefab kept out of the scene.
    /// </summary>
    protected static bettermovement Mover()
    {
        var movement = Player().AddComponent<bettermovement>();
        movement.speed = 10;
        movement.jumpHeight = 15;
        Host.SetField(movement, "jumpableGround", Mask("ground"));
        Host.SetField(movement, "walljumpableGround", Mask("wall"));
        movement.resetcannon = Host.Prefab("resetcannon");
        movement.resetcannon.AddComponent<BoxCollider2D>().isTrigger = true;
        movement.outofcannon = new Sprite();
        movement.incannonpic = new Sprite();
        return movement;
    }

    /// <summary>
    /// Sends the message to a first, then to b; trigger messages pass the other Collider2D and
    /// collision messages wrap it in a Collision2D.
    /// </summary>
    protected static void Collide(string message, GameObject a, GameObject b)
    {
        var trigger = message.StartsWith("OnTrigger");
        a.SendMessage(message, trigger ? b.GetComponent<Collider2D>() : new Collision2D(b.GetComponent<Collider2D>()));
        b.SendMessage(message, trigger ? a.GetComponent<Collider2D>() : new Collision2D(a.GetComponent<Collider2D>()));
    }

    /// <summary>
    /// Compares to three decimal places, since velocities are floats built from 0.02 s steps.
    /// </summary>
    protected static void AssertVector(float x, float y, Vector2 actual)
    {
        Assert.Equal(x, actual.x, 3);
        Assert.Equal(y, actual.y, 3);
    }
}
