/*
 * Checks the arena's scripts one behaviour at a time. The class derives from Arena, and xUnit
 * creates a new instance for each test, so every test runs on a freshly built and started scene.
 * Each test drives the scene as the host does, with key presses, Scene.Step frames and Arena's
 * Collide and Trigger. It then reads the effects on bodies, animators, transforms and UI.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is shared state: one test at a time, each on a fresh arena
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ArenaTests : Arena
{
    private Vector2 Velocity(GameObject o) => o.GetComponent<Rigidbody2D>().velocity;
    /// <summary>
    /// Transform.Find also finds inactive children, and the children looked up here start inactive.
    /// </summary>
    private GameObject Child(GameObject o, string name) => o.transform.Find(name).gameObject;

    [Fact]
    public void HeldKeysMoveAlongTheNormalisedDirectionAndDamp()
    {
        var animator = player1.GetComponent<Animator>();
        Input.Press(KeyCode.W);
        Input.Press(KeyCode.D);
        Scene.Step();
        // The diagonal gives 5/√2 ≈ 3.536 on each axis, times .85 after one frame ≈ 3.005. After
        // release, a second .85 gives ≈ 2.555 on y.
        Assert.Equal(5 / MathF.Sqrt(2) * .85f, Velocity(player1).x, 4);
        Assert.True(animator.GetBool("isMoving"));
        Assert.Equal(1, animator.GetFloat("moveX"));
        Input.Release(KeyCode.W);
        Input.Release(KeyCode.D);
        Scene.Step();
        Assert.Equal(5 / MathF.Sqrt(2) * .85f * .85f, Velocity(player1).y, 4);
        Assert.False(animator.GetBool("isMoving"));
    }

    [Fact]
    public void AttackPlaysSwingAndFreezesUntilTimeToAttack()
    {
        var body = player1.GetComponent<Rigidbody2D>();
        Input.Press(KeyCode.Space);
        Scene.Step();
        Assert.True(audio.sounds[0].source.isPlaying);
        Assert.True(Child(player1, "AttackArea").activeSelf);
        // 7 is FreezePositionX | FreezePositionY | FreezeRotation (1 + 2 + 4), so the attacker
        // cannot move.
        Assert.Equal((RigidbodyConstraints2D)7, body.constraints);
        // One .25 s frame is enough for the attack to end.
        Scene.Step(.25f);
        Assert.False(player1.GetComponent<Animator>().GetBool("isAttacking"));
        Assert.False(Child(player1, "AttackArea").activeSelf);
        Assert.Equal(RigidbodyConstraints2D.FreezeRotation, body.constraints);
    }

    [Fact]
    public void TouchingTheTestamentPicksItUpAndSlowsThePlayer()
    {
        Collide(testament, player1);
        Assert.True(Child(player1, "Elements").activeSelf);
        Assert.False(testament.activeSelf);
        Assert.Equal(4f, player1.GetComponent<PlayerMovementController>().currentSpeed);
    }

    [Fact]
    public void OnlyAHitOnTheHolderDropsTheTestamentTowardTheAttacker()
    {
        Collide(testament, player1);
        // The holder's own area touching itself, and a hit on Player2, who holds nothing, leave
        // the testament held.
        Trigger(Child(player1, "AttackArea"), player1);
        Trigger(Child(player1, "AttackArea"), player2);
        Assert.False(testament.activeSelf);

        Trigger(Child(player2, "AttackArea"), player1);
        var collider = testament.GetComponent<Collider2D>();
        // The testament is dropped at the holder's x of -4 and pushed +2 on x, toward Player2 at x
        // = 4.
        Assert.Equal(-4f, testament.transform.position.x);
        Assert.Equal(2f, Velocity(testament).x);
        Assert.Equal(5f, player1.GetComponent<PlayerMovementController>().currentSpeed);
        Assert.False(collider.enabled);
        Scene.Step(.5f);
        Assert.True(collider.enabled);
    }

    [Fact]
    public void BounceAndAttackPushOnlyPlayersAwayAlongTheNormal()
    {
        Collide(bumper, player2);
        Assert.Equal(6f, Velocity(player2).y, 4);
        // The spike at (-6, 0) minus Player1 at (-4, 0) gives the normal (-1, 0); Player1 is
        // pushed the other way, at +5 on x.
        Collide(spike, player1);
        Assert.Equal(5f, Velocity(player1).x, 4);
        // The testament is not a player, so the bumper leaves it still.
        Collide(bumper, testament);
        Assert.Equal(0f, Velocity(testament).y);
    }

    [Fact]
    public void TheCameraFollowsTheMidpointAndEasesItsSizeWithinItsClamp()
    {
        float size = camera.orthographicSize;
        // The midpoint of Player1 at (-4, 0) and Player2 at (12, 6) is (4, 3), and the camera
        // keeps z = -10.
        player2.transform.position = new Vector3(12, 6, 0);
        Scene.Step();
        Assert.Equal(new Vector3(4, 3, -10), camera.transform.position);
        Assert.InRange(camera.orthographicSize, size + .01f, 9);
        player2.transform.position = player1.transform.position;
        // One 50 s frame lets the size settle fully; with both players at one point, it ends at
        // 2.5.
        Scene.Step(50);
        Assert.Equal(2.5f, camera.orthographicSize);
    }

    [Fact]
    public void UpdateStateSetsTheCurrentState()
    {
        gameState.UpdateState(GameStateManager.GameStates.GAMEOVER);
        Assert.Equal(GameStateManager.GameStates.GAMEOVER, gameState.currentGameState);
    }

    [Fact]
    public void TheClockShowsMinutesAndSeconds()
    {
        // A single 61 s frame gives one minute and one second.
        Scene.Step(61);
        Assert.Equal("01:01", clock.text);
    }

    [Fact]
    public void TheWinTimerFillsItsSliderAndEndsOnlyAtMaxTime()
    {
        var log = new StringWriter();
        // The stub's Debug.Log writes to Console, so this redirect captures the game-over message.
        Console.SetOut(log);
        Scene.Step(59.9f);
        Scene.Step(.1f);
        Assert.DoesNotContain("Game Over!", log.ToString());
        Scene.Step();
        Assert.Contains("Game Over!", log.ToString());
        Assert.Equal(60.02f, winSlider.value, 3);
    }

    [Fact]
    public void PlayStartsOnlyTheNamedSoundWithItsVolumeAndPitch()
    {
        AudioSource source = audio.sounds[0].source;
        // No sound is named Bell, so nothing plays.
        audio.Play("Bell");
        Assert.False(source.isPlaying);
        audio.Play("Swing");
        Assert.True(source.isPlaying);
        Assert.Equal(.8f, source.volume);
        Assert.Equal(1.2f, source.pitch);
    }

    [Fact]
    public void AClickStoresTheSlotsObjectADropLeavesOneCopyAtThePointerAndDeselectClears()
    {
        slots.actionButtons[1].onClick.Invoke();
        Assert.Same(slots.objectsToStore[1], slots.GetStoredObject());
        Assert.Same(slots.actionButtons[1].image.sprite, slots.cursorImage.sprite);
        Input.mousePosition = new Vector3(1500, 300, 0);
        slots.DropObject();
        // The second drop finds nothing stored and adds no clone.
        slots.DropObject();
        Assert.Single(Scene.objects, o => o.name == "Barrel(Clone)");
        // The cast through Vector2 zeroes z, matching the clone's position.
        Assert.Equal((Vector3)(Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition), Scene.objects[^1].transform.position);
        Assert.False(slots.IsObjectStored());
        Assert.False(slots.cursorImage.enabled);
    }

    [Fact]
    public void SetCursorScaleScalesEveryAxis()
    {
        cursor.SetCursorScale(2);
        Assert.Equal(new Vector3(2, 2, 2), cursor.transform.localScale);
    }

    [Fact]
    public void WaterDrownsMegaDadWithOneSplashAtHisPosition()
    {
        Trigger(megaDad, player1);
        Assert.DoesNotContain(Scene.objects, o => o.name == "Splash(Clone)");
        Trigger(megaDad, water);
        // A second touch of the water makes no second splash.
        Trigger(megaDad, water);
        Assert.Single(Scene.objects, o => o.name == "Splash(Clone)");
        Assert.Equal(megaDad.transform.position, Scene.objects[^1].transform.position);
    }
}
