using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class, so the tests run one at a time: the scripts keep static fields.
public class GameTests
{
    Game game = new Game();

    public GameTests()
    {
        // These fields are static and outlive each test, so no orb spawns until a test presses
        // space.
        BlobController.spawnon = false;
        Input.mousePosition = new Vector3(0f, 0f);
    }

    (float, float) Paddle() => (game.paddle.transform.position.x, game.paddle.transform.position.y);

    (string, float, bool, bool, bool) State() => (game.score.GetComponent<Text>().text, CatcherController.width,
        BlobController.spawnon, game.controlui.activeSelf, game.resultui.activeSelf);

    // Starts a round; its first orb appears at 2 s and goes out along (x, y), alone.
    GameObject FirstOrb(float x, float y)
    {
        game.Play("space");
        // The space frame and 99 more bring the clock to 2.00 s, when the first orb falls due.
        game.Play("wait 99");
        GameObject orb = game.Orbs().Single();
        orb.transform.position = new Vector3(x, y);
        // Stops the next orb, so this one stays alone.
        BlobController.spawnon = false;
        return orb;
    }

    [Fact]
    public void SpaceStartsARound()
    {
        game.Play("wait 1");
        CatcherController.width = 1.5f;
        game.resultui.SetActive(true);
        game.Play("space");
        Assert.Equal(("30", 4f, true, false, false), State());
    }

    [Fact]
    public void OrbsSpawnOnlyWhileARoundRuns()
    {
        game.Play("wait 200");
        Assert.Empty(game.Orbs());
        game = new Game();
        game.Play("mouse 100 0");
        game.Play("space");
        // The mouse line ran the first frame, so there is still no orb after 98 frames. The 100th
        // frame brings one, and the second comes 65 frames (1.3 s) later.
        game.Play("wait 97");
        Assert.Empty(game.Orbs());
        game.Play("wait 1");
        Assert.Single(game.Orbs());
        game.Play("wait 64");
        Assert.Single(game.Orbs());
        game.Play("wait 1");
        Assert.Equal(2, game.Orbs().Length);
        CatcherController.width = 0f;
        game.Play("wait 400");
        Assert.Equal(2, game.Orbs().Length);
    }

    [Fact]
    public void BlobPulsesToAPeakThatCatchesRaise()
    {
        Transform blob = game.blob.transform;
        game.Play("wait 14");
        Assert.Equal(3.1f, blob.localScale.x, 3);
        game.Play("wait 53");
        Assert.Equal(0.98f, blob.localScale.x, 3);
        BlobController.sizeincrease = 0.3f;
        game.Play("wait 16");
        Assert.Equal(3.38f, blob.localScale.x, 3);
    }

    [Fact]
    public void OrbsPulseAndGoTenSecondsAfterTheyAppear()
    {
        GameObject orb = FirstOrb(0.01f, 0f);
        game.Play("wait 1");
        Assert.Equal(0.96f, orb.transform.localScale.x, 3);
        game.Play("wait 15");
        Assert.Equal(1.48f, orb.transform.localScale.x, 3);
        // After 1 + 15 + 483 = 499 frames the orb is still there; the 500th frame, 10 s after it
        // appeared, removes it.
        game.Play("wait 483");
        Assert.Contains(orb, Engine.objects);
        game.Play("wait 1");
        Assert.DoesNotContain(orb, Engine.objects);
    }

    [Fact]
    public void AnOrbThatLeavesCostsHalfTheWidthOnce()
    {
        FirstOrb(0.01f, 0f);
        // At 0.1 a frame the orb is near x = 9 after 90 frames and near x = 15 after 150; the
        // width drops once in between.
        game.Play("wait 90");
        Assert.Equal(4f, CatcherController.width);
        game.Play("wait 60");
        Assert.Equal(3.5f, CatcherController.width);
    }

    [Fact]
    public void AnOrbThatHitsThePaddleIsCaught()
    {
        // With the mouse at 0 the paddle stays at (0, -9) under the orb, which reaches it within
        // 90 frames.
        FirstOrb(0f, -0.01f);
        game.Play("wait 90");
        Assert.Empty(game.Orbs());
        Assert.Equal("29", State().Item1);
        Assert.Equal(0.3f, BlobController.sizeincrease, 3);
    }

    [Fact]
    public void PaddleTakesItsSideAndFollowsTheMouse()
    {
        game.Play("a");
        game.Play("mouse -5 5");
        Assert.Equal((-9f, 5f), Paddle());
        game.Play("w");
        game.Play("mouse 3 -2");
        Assert.Equal((3f, 9f), Paddle());
        Assert.Equal(90f, game.paddle.transform.rotation.eulerAngles.z);
        game.Play("d");
        Assert.Equal((9f, -2f), Paddle());
        game.Play("s");
        Assert.Equal((3f, -9f), Paddle());
        CatcherController.width = 2.5f;
        game.Play("wait 1");
        Assert.Equal(2.5f, game.paddle.transform.localScale.y);
    }

    [Fact]
    public void EightMissesLose()
    {
        game.Play("mouse 100 0");
        game.Play("space");
        BlobController.sizeincrease = 0.6f;
        game.score.GetComponent<Text>().text = "12";
        float width = 4f;
        for (int i = 0; i < 1000 && !game.controlui.activeSelf; i++)
        {
            // Because it is read before each frame, width keeps the last value from before the
            // loss resets it to 4.
            width = CatcherController.width;
            game.Play("wait 1");
        }
        Assert.Equal(0.5f, width);
        Assert.Equal(("30", 4f, false, true, true), State());
        Assert.Equal(0f, BlobController.sizeincrease);
        Assert.Equal("The Nemesis defeated you!", game.resultui.GetComponent<Text>().text);
    }

    [Fact]
    public void TheThirtiethCatchWins()
    {
        game.Play("wait 1");
        game.score.GetComponent<Text>().text = "1";
        FirstOrb(0f, -0.01f);
        game.Play("wait 90");
        Assert.Equal(("30", 4f, false, true, true), State());
        Assert.Equal("You defeated the Nemesis! Congratulations!", game.resultui.GetComponent<Text>().text);
    }
}
