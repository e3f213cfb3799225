/*
 * Tests the platform scripts against a player from Mover. Each test builds the platforms, runs one
 * frame so their Start has run, then sends collision and trigger messages by hand because the host
 * finds no contacts. The assertions cover the player's and platforms' velocities, the mover's
 * leftrightmod and jumpHeight, collider and effector settings, and layers. The crate cases check
 * that these scripts only react to the player object they were given.
 */
using UnityEngine;
using Xunit;

public class PlatformTests : Level
{
    readonly bettermovement movement;
    readonly GameObject player;
    readonly Rigidbody2D body;

    public PlatformTests()
    {
        movement = Mover();
        player = movement.gameObject;
        body = player.GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// A 1×1 platform at (5, 0) with its own body, speed 2 and whenturnaround 1; passivemove is
    /// passed through unchanged.
    /// </summary>
    moveingplatform Moving(string direction, bool passivemove = false)
    {
        var platform = Box("platform", 5, 0);
        platform.AddComponent<Rigidbody2D>();
        var moving = platform.AddComponent<moveingplatform>();
        moving.player = player;
        moving.direction = direction;
        moving.speed = 2;
        moving.whenturnaround = 1;
        moving.passivemove = passivemove;
        return moving;
    }

    /// <summary>
    /// The trigger box sits at the origin, over the player, and names the platform to start.
    /// </summary>
    startmovement StartTrigger(moveingplatform moving)
    {
        var start = Box("trigger", 0, 0).AddComponent<startmovement>();
        start.player = player;
        start.thingtomove = moving.gameObject;
        return start;
    }

    [Fact]
    public void ConveyorCarriesThePlayerWhileTouching()
    {
        var belt = Ground(-1, "belt");
        var conveyor = belt.AddComponent<conveyor>();
        conveyor.player = player;
        conveyor.leftorright = -3;
        // This frame runs Start on the new belt before the collision is sent.
        Host.Frame();
        Collide("OnCollisionEnter2D", player, belt);
        Host.Frame();
        // With no input held, the player is expected to move at the belt's -3.
        AssertVector(-3, 0, body.velocity);
        Collide("OnCollisionExit2D", player, belt);
        // Leaving the belt is expected to set leftrightmod back to 0.
        Assert.Equal(0, movement.leftrightmod);
    }

    [Fact]
    public void JumpPadRaisesTheJumpUntilThePlayerLeaves()
    {
        var pad = Ground(-1, "pad");
        var jumpmod = pad.AddComponent<jumpmodplat>();
        jumpmod.player = player;
        jumpmod.newjumpforce = 25;
        Host.Frame();
        Collide("OnCollisionEnter2D", player, pad);
        // The pad is expected to set jumpHeight to 25 on touch and 15 on leave, yet the next jump
        // from standing on it is expected at 25.
        Assert.Equal(25, movement.jumpHeight);
        Collide("OnCollisionExit2D", player, pad);
        Assert.Equal(15, movement.jumpHeight);
        Input.Set("Jump", 1);
        Host.Frame();
        AssertVector(0, 25, body.velocity);
    }

    [Fact]
    public void FallingPlatformCarriesThePlayerDownUntilItLeaves()
    {
        var platform = Ground(-1, "falling");
        var platformBody = platform.AddComponent<Rigidbody2D>();
        var falling = platform.AddComponent<fallingplat>();
        falling.player = player;
        falling.tilemap = Box("tilemap", 0, -10);
        falling.maxspeed = 10;
        Host.Frame();
        Collide("OnCollisionEnter2D", player, platform);
        Host.Frame();
        // After one frame of contact, the platform's y is expected to be -2 + 0.02 / 4 = -1.995,
        // with the player moving at the same speed.
        Assert.Equal(-2 + Time.deltaTime / 4, platformBody.velocity.y, 4);
        Assert.Equal(platformBody.velocity.y, body.velocity.y);
        Collide("OnCollisionExit2D", player, platform);
        Frames(2);
        // With the player off, two frames are expected to leave the fall speed unchanged.
        Assert.Equal(-2 + Time.deltaTime / 4, platformBody.velocity.y, 4);
        Collide("OnCollisionEnter2D", player, platform);
        Frames(12);
        // After 12 more frames of contact, y is expected to be -11 + 11 × 0.02 / 8 = -10.9725.
        Assert.Equal(-11 + 11 * Time.deltaTime / 8, platformBody.velocity.y, 4);
        Collide("OnCollisionEnter2D", platform, falling.tilemap);
        // Touching the tilemap is expected to turn the platform's collider into a trigger.
        Assert.True(platform.GetComponent<BoxCollider2D>().isTrigger);
    }

    [Fact]
    public void MovingPlatformStartsOnTouchOrAtOnceAndTurnsAround()
    {
        var moving = Moving("up");
        var passive = Moving("right", true);
        Host.Frame();
        // The passive platform is expected to move right at 2 without any touch.
        AssertVector(2, 0, passive.GetComponent<Rigidbody2D>().velocity);
        Collide("OnCollisionEnter2D", player, moving.gameObject);
        var platformBody = moving.GetComponent<Rigidbody2D>();
        AssertVector(0, 2, platformBody.velocity);
        // 25 frames is 0.5 s; the test expects up, then down, then up again.
        Frames(25);
        AssertVector(0, -2, platformBody.velocity);
        Frames(25);
        AssertVector(0, 2, platformBody.velocity);
    }

    [Fact]
    public void OneWayPlatformIsJumponlyFromAboveAndOpensOnJumpDown()
    {
        var platform = Box("oneway", 0, -1);
        var effector = platform.AddComponent<PlatformEffector2D>();
        effector.surfaceArc = 118;
        platform.AddComponent<onewayplat>().playercollider = player;
        Host.Frame();
        // With the player above, the platform is expected on the jumponly layer; asking
        // NameToLayer here returns the same index the script got.
        Assert.Equal(LayerMask.NameToLayer("jumponly"), platform.layer);
        // A Jump value of -1 is the down press that opens the platform, setting surfaceArc to 0.
        Input.Set("Jump", -1);
        Host.Frame();
        Input.Clear();
        Assert.Equal(0, effector.surfaceArc);
        // One second later, 50 frames, the arc is expected back at 118.
        Frames(50);
        Assert.Equal(118, effector.surfaceArc);
        player.transform.position = new Vector3(0, -2, 0);
        // With the player moved below the platform, the layer is expected back to Default.
        Host.Frame();
        Assert.Equal(LayerMask.NameToLayer("Default"), platform.layer);
    }

    [Fact]
    public void StartTriggerStartsThePlatformAQuarterSecondLater()
    {
        var moving = Moving("down");
        var trigger = StartTrigger(moving).gameObject;
        Host.Frame();
        Collide("OnTriggerEnter2D", player, trigger);
        // A quarter second is 12.5 frames. Host.Schedule rounds a delay up with Math.Ceiling(12.5
        // - 0.001) = 13, so the platform is expected still stopped after 12 frames and moving down
        // at 2 after the 13th.
        Frames(12);
        Assert.False(moving.started);
        Host.Frame();
        AssertVector(0, -2, moving.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void SpikeGoesBackWhereItStartedOnTouchingAnything()
    {
        var moving = Moving("left", true);
        moving.gameObject.AddComponent<spike>();
        Frames(10);
        // After 10 frames moving left, touching any box is expected to stop the platform and put
        // it back at x = 5.
        Collide("OnTriggerEnter2D", moving.gameObject, Box("crate", 0, 0));
        Assert.False(moving.started);
        AssertVector(0, 0, moving.GetComponent<Rigidbody2D>().velocity);
        Assert.Equal(5, moving.transform.position.x);
    }

    [Fact]
    public void ConveyorMovingPlatformAndStartTriggerIgnoreOthers()
    {
        var crate = Box("crate", 0, 0);
        var belt = Ground(-1, "belt");
        belt.AddComponent<conveyor>().player = player;
        belt.GetComponent<conveyor>().leftorright = 3;
        var moving = Moving("up");
        var trigger = StartTrigger(moving).gameObject;
        Host.Frame();
        Collide("OnCollisionEnter2D", crate, belt);
        Collide("OnCollisionEnter2D", crate, moving.gameObject);
        Collide("OnTriggerEnter2D", crate, trigger);
        // 13 frames is past the start trigger's delay, so a start set off by the crate would have
        // shown here.
        Frames(13);
        Assert.Equal(0, movement.leftrightmod);
        Assert.False(moving.started);
    }
}
