/*
 * Plays a short scripted match against the arena. Key presses and Scene.Step frames drive the
 * scripts, Arena.Collide and Arena.Trigger supply the contacts, and each stage prints what came of
 * it.
 */
using System;
using UnityEngine;

// The host's part: plays a short match and prints what the scripts computed
var arena = new Arena();
GameObject player1 = arena.player1, player2 = arena.player2, testament = arena.testament;

// W and D held for ten .02 s frames move Player1 diagonally up and right.
Input.Press(KeyCode.W);
Input.Press(KeyCode.D);
Steps(10);
Input.Release(KeyCode.W);
Input.Release(KeyCode.D);
// The touch makes Player1 the testament's holder, which lowers Player1's speed.
Arena.Collide(testament, player1);
Console.WriteLine($"Player1 runs to {player1.transform.position} and takes the testament: speed {Speed(player1)}");

// Return is Player2's attack key. One frame starts the swing, and then the hit on Player1 is
// delivered by hand.
Input.Press(KeyCode.Return);
Scene.Step();
Arena.Trigger(player2.transform.Find("AttackArea").gameObject, player1);
Console.WriteLine($"Player2 swings ({Body(player2).constraints}) and hits Player1: testament dropped at {testament.transform.position}, pushed {Body(testament).velocity}; Player1 speed {Speed(player1)}");
// Thirty .02 s frames give the .6 s named in the next message.
Steps(30);
Console.WriteLine($"After .6 s: testament collider on {testament.GetComponent<Collider2D>().enabled}, Player2 {Body(player2).constraints}");

Arena.Collide(arena.bumper, player2);
Arena.Collide(arena.spike, player1);
Console.WriteLine($"Bumper pushes Player2 {Body(player2).velocity}, spike pushes Player1 {Body(player1).velocity}");
Steps(100);
arena.gameState.UpdateState(GameStateManager.GameStates.GAMEOVER);
Console.WriteLine($"Camera at {arena.camera.transform.position}, size {arena.camera.orthographicSize:F2}; clock {arena.clock.text}; win timer {arena.winSlider.value:F2}; {arena.gameState.currentGameState}");

arena.slots.actionButtons[0].onClick.Invoke();
Input.mousePosition = new Vector3(1200, 700, 0);
arena.slots.DropObject();
arena.cursor.SetCursorScale(1.5f);
// Scene.objects[^1] is the object created last.
Console.WriteLine($"Slot 1 clicked and dropped: {Scene.objects[^1].name} at {Scene.objects[^1].transform.position}; cursor scale {arena.cursor.transform.localScale}");
Arena.Trigger(arena.megaDad, arena.water);
Console.WriteLine($"MegaDad drowns: {Scene.objects[^1].name} at {Scene.objects[^1].transform.position}");

// Runs count frames of the default .02 s each.
static void Steps(int count)
{
    for (int i = 0; i < count; i++)
    {
        Scene.Step();
    }
}

static Rigidbody2D Body(GameObject o) => o.GetComponent<Rigidbody2D>();
static float Speed(GameObject o) => o.GetComponent<PlayerMovementController>().currentSpeed;
