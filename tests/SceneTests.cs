/*
 * Checks the scene-changing components and the camera by driving them through the Level test base.
 * Each test builds objects with the base's helpers, then fires a click, a trigger collision, an
 * input value or a frame. It then reads the active scene name and looks objects up by name. Scenes
 * registered with a builder lambda are rebuilt when loaded, so a reload shows up as a new object
 * under the same name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests : Level
{
    [Fact]
    public void PlayLoadsTheTutorial()
    {
        var play = new GameObject("Play");
        play.AddComponent<playbutton>().yourButton = play.AddComponent<Button>();
        // One frame runs before the click, so the button is only pressed once the components have
        // been through a frame.
        Host.Frame();
        play.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Tutorialpt1", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerEnteringTheExitLoadsTheNextLevel()
    {
        var player = Player();
        var exit = Box("exit", 0, 0);
        var level = exit.AddComponent<exitlevel>();
        level.player = player;
        level.nextlvl = "Level2";
        Collide("OnTriggerEnter2D", player, exit);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PlayerEnteringTheKillZoneReloadsTheLevel()
    {
        SceneManager.Register("Killzone", () => Box("zone", 0, 0).AddComponent<killplayer>().player = Player());
        SceneManager.LoadScene("Killzone");
        var player = GameObject.Find("player");
        Collide("OnTriggerEnter2D", player, GameObject.Find("zone"));
        Assert.Equal("Killzone", SceneManager.GetActiveScene().name);
        // The scene name alone cannot tell a reload from nothing happening; a different player
        // object proves the scene was rebuilt.
        Assert.NotSame(player, GameObject.Find("player"));
    }

    [Fact]
    public void OnlyThePlayerTriggersTheExitAndTheKillZone()
    {
        SceneManager.Register("Hazards", () =>
        {
            var player = Player();
            var exit = Box("exit", 0, 0).AddComponent<exitlevel>();
            exit.player = player;
            exit.nextlvl = "Level2";
            Box("zone", 0, 0).AddComponent<killplayer>().player = player;
        });
        SceneManager.LoadScene("Hazards");
        var crate = Box("crate", 0, 0);
        Collide("OnTriggerEnter2D", crate, GameObject.Find("exit"));
        // The crate touches both the exit and the kill zone, and neither may react to it.
        Collide("OnTriggerEnter2D", crate, GameObject.Find("zone"));
        Assert.Equal("Hazards", SceneManager.GetActiveScene().name);
        // Had either trigger reloaded the scene, the crate would be gone and this lookup would not
        // return it.
        Assert.Same(crate, GameObject.Find("crate"));
    }

    [Fact]
    public void HoldingResetReloadsTheLevel()
    {
        SceneManager.Register("Resettable", () => new GameObject("reset").AddComponent<resetscene>());
        SceneManager.LoadScene("Resettable");
        var reset = GameObject.Find("reset");
        // A frame with no reset input must leave the scene in place, which the next assertion
        // checks.
        Host.Frame();
        Assert.Same(reset, GameObject.Find("reset"));
        Input.Set("Reset", 1);
        Host.Frame();
        Assert.Equal("Resettable", SceneManager.GetActiveScene().name);
        Assert.NotSame(reset, GameObject.Find("reset"));
    }

    [Fact]
    public void CameraStandsAtThePlayer()
    {
        var player = Player(3, 4);
        player.GetComponent<Rigidbody2D>().velocity = new Vector2(50, 0);
        new GameObject("Main Camera").AddComponent<camera>().player = player;
        Host.Frame();
        var view = GameObject.Find("Main Camera").transform.position;
        // The player starts at x 3, yet the camera is expected at x 4, after one frame with the
        // player moving along x; z stays at -10.
        Assert.Equal((4f, 4f, -10f), (view.x, view.y, view.z));
    }
}
