/*
 * Tests four separate behaviours on one player: Leftright, jump with height 12, Dash, and Walljump
 * with vertical push 8. Each test holds inputs, runs frames and checks the body's velocity and
 * gravity scale or the dash state and sprite. Some tests set dash.incannon to false first, to run
 * the wall jump and pickup paths as if the player had already left the cannon.
 */
using UnityEngine;
using Xunit;

public class OlderPartsTests : Level
{
    readonly GameObject player;
    readonly Rigidbody2D body;
    readonly Dash dash;

    public OlderPartsTests()
    {
        player = Player();
        body = player.GetComponent<Rigidbody2D>();
        player.AddComponent<Leftright>();
        var jumper = player.AddComponent<jump>();
        jumper.jumpHeight = 12;
        Host.SetField(jumper, "jumpableGround", Mask("ground"));
        dash = player.AddComponent<Dash>();
        dash.outofcannon = new Sprite();
        dash.incannonpic = new Sprite();
        var walljump = player.AddComponent<Walljump>();
        walljump.jumpoffspeedy = 8;
        Host.SetField(walljump, "walljumpableGround", Mask("wall"));
    }

    [Fact]
    public void LeftrightSpeedsUpThenSlowsDownTwiceAsFast()
    {
        // After 6 frames holding right, x is expected to be 1 + 10^0.6. Two frames after release
        // it is 1 + 10^0.58, and two more reach 0 with direction 0.
        Input.Set("Horizontal", 1);
        Frames(6);
        Assert.Equal(1 + System.Math.Pow(10, 0.6), body.velocity.x, 3);
        Input.Clear();
        Frames(2);
        Assert.Equal(1 + System.Math.Pow(10, 0.58), body.velocity.x, 3);
        Frames(2);
        Assert.Equal(0, body.velocity.x);
        Assert.Equal(0, player.GetComponent<Leftright>().direction);
        Input.Set("Horizontal", 1);
        Frames(30);
        var top = body.velocity.x;
        // Zeroing the body and running one frame is expected to restore the same top speed. The
        // script therefore sets the speed from its own state rather than adding to the body's
        // velocity.
        body.velocity = new Vector2(0, 0);
        Host.Frame();
        Assert.Equal(top, body.velocity.x);
    }

    [Fact]
    public void LettingGoOfJumpStopsTheRise()
    {
        Ground();
        Input.Set("Jump", 1);
        Frames(2);
        Assert.Equal(12, body.velocity.y);
        Input.Clear();
        // Releasing Jump is expected to cut the rise from 12 to 0 within two frames.
        Frames(2);
        Assert.Equal(0, body.velocity.y);
    }

    [Fact]
    public void DashLeavesTheCannonAndStops()
    {
        Input.Set("Horizontal", 1);
        Frames(2);
        Input.Set("Jump", 1);
        Input.Set("Dash", 1);
        // After holding right, Jump and Dash are expected to give (40, 35), leave the cannon and
        // show the out-of-cannon sprite, and the body is expected to stop after 16 more frames.
        Host.Frame();
        AssertVector(40, 35, body.velocity);
        Assert.False(dash.incannon);
        Assert.Same(dash.outofcannon, player.GetComponent<SpriteRenderer>().sprite);
        Frames(16);
        AssertVector(0, 0, body.velocity);
    }

    [Fact]
    public void WalljumpPushesOffTheWall()
    {
        dash.incannon = false;
        var wall = Box("wall", 1, 0, 1, 10, "wall");
        Input.Set("Horizontal", 1);
        // Holding toward the wall at x = 1 is expected to lower gravityScale to 0.25, the wall
        // slide.
        Frames(2);
        Assert.Equal(0.25f, body.gravityScale);
        Input.Set("Jump", 1);
        Host.Frame();
        // The jump is expected to push away from the wall at x -10, with y equal to jumpoffspeedy
        // 8.
        AssertVector(-10, 8, body.velocity);
        body.velocity = new Vector2(0, 0);
        Host.Frame();
        AssertVector(0, 0, body.velocity);
        Object.Destroy(wall);
        // Once the wall is gone, gravityScale is expected back at 1.
        Host.Frame();
        Assert.Equal(1, body.gravityScale);
    }

    [Fact]
    public void PickupPutsThePlayerBackInTheCannon()
    {
        dash.incannon = false;
        var pickup = Box("pickup", 0, 0);
        pickup.AddComponent<resetcannon>();
        // Out of the cannon, the pickup is expected to restore incannon, swap to the in-cannon
        // sprite and remove itself.
        Collide("OnTriggerEnter2D", player, pickup);
        Assert.True(dash.incannon);
        Assert.Same(dash.incannonpic, player.GetComponent<SpriteRenderer>().sprite);
        Assert.Null(GameObject.Find("pickup"));
    }

    [Fact]
    public void NoSixthWalljumpAndPickupKeptInTheCannon()
    {
        var pickup = Box("pickup", 0, 0);
        pickup.AddComponent<resetcannon>();
        Collide("OnTriggerEnter2D", player, pickup);
        // Still in the cannon, the pickup is expected to stay in the scene.
        Assert.Same(pickup, GameObject.Find("pickup"));

        dash.incannon = false;
        Box("wall", 1, 0, 1, 10, "wall");
        for (var i = 0; i < 6; i++)
        {
            Input.Set("Jump", 1);
            Host.Frame();
            // Each of the first five presses is expected to give 8, and the sixth is expected to
            // give 0.
            Assert.Equal(i < 5 ? 8 : 0, body.velocity.y);
            body.velocity = new Vector2(0, 0);
            // Setting Jump to 0 between presses makes each press fresh for GetButtonDown, since a
            // value of 0 counts as released.
            Input.Set("Jump", 0);
            Host.Frame();
        }
    }
}
