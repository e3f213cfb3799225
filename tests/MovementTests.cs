/*
 * Tests the combined mover on a fresh player from Mover by holding inputs, running frames and
 * placing colliders by hand. The assertions cover velocities, gravity scale, sprite swaps and the
 * timing of the reset-cannon copy. Bodies keep their velocity between frames because the host has
 * no gravity, so each expected value comes from the mover alone.
 */
using UnityEngine;
using Xunit;

public class MovementTests : Level
{
    readonly bettermovement movement;
    readonly Rigidbody2D body;

    public MovementTests()
    {
        movement = Mover();
        body = movement.GetComponent<Rigidbody2D>();
    }

    /// <summary>
    /// The first frame runs the mover's Start while the ground is present, and the player then
    /// dashes in the air for 16 frames. The position is reset because the host moved the body by
    /// its velocity over those frames.
    /// </summary>
    void DashOutOfTheCannon()
    {
        var ground = Ground();
        Host.Frame();
        Object.Destroy(ground);
        Input.Set("Dash", 1);
        Frames(16);
        Input.Clear();
        movement.transform.position = new Vector3(0, 0, 0);
    }

    [Fact]
    public void RunsSlowerInTheAir()
    {
        var ground = Ground();
        movement.leftrightmod = 2;
        Input.Set("Horizontal", 1);
        // Grounded, with speed 10 and leftrightmod 2, the test expects a horizontal speed of 12.
        Host.Frame();
        AssertVector(12, 0, body.velocity);
        Object.Destroy(ground);
        body.velocity = new Vector2(0, 3);
        // In the air, with the same input, x is expected to drop to 8.5; y stays 3 because the
        // host applies no gravity.
        Host.Frame();
        AssertVector(8.5f, 3, body.velocity);
    }

    [Fact]
    public void JumpsFromColWithJumpHeightBackTo15()
    {
        Ground();
        movement.jumpHeight = 20;
        Input.Set("Horizontal", 1);
        Input.Set("Jump", 1);
        // Although jumpHeight was set to 20, a jump from ground named col is expected to give 15.
        Host.Frame();
        AssertVector(0, 15, body.velocity);
    }

    [Fact]
    public void DashesOutOfTheCannonInTheAir()
    {
        var ground = Ground();
        Host.Frame();
        Object.Destroy(ground);
        Input.Set("Horizontal", -1);
        Input.Set("Jump", 1);
        Input.Set("Dash", 1);
        // Holding left, Jump and Dash in the air is expected to give (-40, 35), the out-of-cannon
        // sprite and zero gravity scale.
        Host.Frame();
        AssertVector(-40, 35, body.velocity);
        Assert.Same(movement.outofcannon, movement.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(0, body.gravityScale);
        // After 15 more frames, 0.32 s from the dash, the test expects the body stopped and
        // gravityScale 2.
        Frames(15);
        AssertVector(0, 0, body.velocity);
        Assert.Equal(2, body.gravityScale);
    }

    [Fact]
    public void CannonCopyPutsThePlayerBackInTheCannon()
    {
        DashOutOfTheCannon();
        Input.Set("Reset cannon", 1);
        // The copy is expected at y = 11 with the player at the origin, and touching it is
        // expected to show the in-cannon sprite and remove the copy.
        Host.Frame();
        var copy = GameObject.Find("resetcannon(Clone)");
        Assert.Equal(11, copy.transform.position.y, 3);
        Collide("OnTriggerEnter2D", movement.gameObject, copy);
        Assert.Same(movement.incannonpic, movement.GetComponent<SpriteRenderer>().sprite);
        Assert.Null(GameObject.Find("resetcannon(Clone)"));
    }

    [Fact]
    public void WallJumpsAwayFromTheWall()
    {
        DashOutOfTheCannon();
        Box("col", 1, 0, 1, 10, "wall");
        body.velocity = new Vector2(0, -20);
        // Falling at -20 beside the wall is expected to slow to -5.
        Host.Frame();
        Assert.Equal(-5, body.velocity.y, 3);
        Input.Set("Jump", 1);
        // The wall jump pushes away from the wall on the right, to (-15, 10).
        Host.Frame();
        AssertVector(-15, 10, body.velocity);
        Input.Set("Horizontal", 1);
        // Holding right for 10 frames is expected to leave x at -15, and the 11th frame is
        // expected to give 6.5.
        Frames(10);
        Assert.Equal(-15, body.velocity.x, 3);
        Host.Frame();
        Assert.Equal(6.5f, body.velocity.x, 3);
    }

    [Fact]
    public void NoDashOrHeldJumpOnTheGroundAndNoWallJumpNearIt()
    {
        var ground = Ground();
        ground.tag = "onewayplat";
        Input.Set("Dash", 1);
        Input.Set("Jump", 1);
        // On ground tagged onewayplat, Dash is not expected to change the sprite, which stays
        // null, while Jump gives 15.
        Host.Frame();
        Assert.Null(movement.GetComponent<SpriteRenderer>().sprite);
        AssertVector(0, 15, body.velocity);
        movement.transform.position = new Vector3(0, 0, 0);
        body.velocity = new Vector2(0, 0);
        // Jump is still held from the last frame, so this is not a new press and no jump is
        // expected.
        Host.Frame();
        AssertVector(0, 0, body.velocity);

        // Clearing makes the helper's Dash a fresh press after a frame with nothing held.
        Input.Clear();
        Object.Destroy(ground);
        DashOutOfTheCannon();
        // The ground's top is at -0.8, leaving 0.3 below the player, and neither a ground jump nor
        // a wall jump is expected here.
        Ground(-1.3f);
        Box("col", 1, 0, 1, 10, "wall");
        Input.Set("Jump", 1);
        Host.Frame();
        AssertVector(0, 0, body.velocity);
    }

    [Fact]
    public void NoCannonCopyInTheCannonNorAgainWithinFiveSeconds()
    {
        Input.Set("Reset cannon", 1);
        // Still in the cannon, pressing Reset cannon is expected to make no copy.
        Host.Frame();
        Assert.Null(GameObject.Find("resetcannon(Clone)"));
        Input.Clear();
        DashOutOfTheCannon();
        Input.Set("Reset cannon", 1);
        Host.Frame();
        Object.Destroy(GameObject.Find("resetcannon(Clone)"));
        // With Reset cannon still held, there is still no copy after 240 frames (4.8 s), but there
        // is one by 260 frames (5.2 s).
        Frames(240);
        Assert.Null(GameObject.Find("resetcannon(Clone)"));
        Frames(20);
        Assert.NotNull(GameObject.Find("resetcannon(Clone)"));
    }
}
