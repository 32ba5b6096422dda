/*
 * Builds the arena in code. Scene.Load empties the scene, Place creates each object, components
 * are added, and Set writes the scripts' fields so they reference one another. A final Scene.Step
 * runs every script's Awake and Start, so callers get a started scene. Collide and Trigger then
 * deliver contacts by hand.
 */
using MegaDad;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The arena as Unity's scene file lays it out, loaded; the example and the tests use it
public class Arena
{
    public readonly GameObject player1, player2, testament, bumper, spike, megaDad, water;
    public readonly Camera camera;
    public readonly TMP_Text clock;
    public readonly Slider winSlider;
    public readonly AudioManager audio;
    public readonly GameStateManager gameState;
    public readonly SlotManager slots;
    public readonly CursorManager cursor;

    public Arena()
    {
        // Clears objects, coroutines and held keys, so each new Arena (one per test) starts from
        // an empty scene.
        Scene.Load();
        // The testament's manager is made before the players because each player's attack area is
        // given it.
        testament = Place("Testament", 0, 3);
        // Set returns its target, so calls chain. A field name the script lacks makes GetField
        // return null, and then the call throws.
        var testamentManager = testament.AddComponent<TestamentManager>()
            .Set("rigidBody", testament.AddComponent<Rigidbody2D>()).Set("collider", testament.AddComponent<CircleCollider2D>());
        player1 = Player("Player1", -4, testamentManager, KeyCode.W, KeyCode.S, KeyCode.A, KeyCode.D, KeyCode.Space);
        player2 = Player("Player2", 4, testamentManager, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.Return);
        // Positions decide the contact normals in Collide: the spike at (-6, 0) against Player1 at
        // (-4, 0) gives (-2, 0), normalised to (-1, 0).
        bumper = Place("Bumper", 0, -3);
        bumper.AddComponent<Bounce>();
        spike = Place("Spike", -6, 0);
        spike.AddComponent<Attack>();

        GameObject view = Place("Main Camera", tag: "MainCamera");
        view.transform.position = new Vector3(0, 0, -10);
        camera = view.AddComponent<Camera>();
        view.AddComponent<DynamicCameraManager>().Set("target1", player1.transform).Set("target2", player2.transform);

        GameObject ui = Place("UI");
        clock = ui.AddComponent<TextMeshProUGUI>();
        ui.AddComponent<GameTimerManager>();
        winSlider = ui.AddComponent<Slider>();
        ui.AddComponent<WinTimerManager>().Set("slider", winSlider).Set("maxTimerTime", 60f);
        audio = ui.AddComponent<AudioManager>().Set("sounds", new[] { new Sound { name = "Swing", clip = new AudioClip(), volume = .8f, pitch = 1.2f } });
        gameState = ui.AddComponent<GameStateManager>();

        // The slot bar: a button a slot; the cursor shows what is stored
        cursor = Place("Cursor").AddComponent<CursorManager>();
        // Buttons and stored objects pair by index: the tests click button 1 and get
        // objectsToStore[1], the Barrel.
        slots = ui.AddComponent<SlotManager>().Set("cursorImage", cursor.gameObject.AddComponent<Image>())
            .Set("objectsToStore", new[] { Place("Crate"), Place("Barrel") }).Set("actionButtons", new[] { SlotButton(), SlotButton() });

        megaDad = Place("MegaDad", 2, -6);
        // The Splash object is the one that gets cloned on drowning, and it stays in the scene
        // itself.
        megaDad.AddComponent<OverheadMegaDadController>().m_SplashPrefab = Place("Splash");
        water = Place("Water", 2, -6, "Water");
        // Trigger hands over this collider; without one the message would carry null.
        water.AddComponent<CircleCollider2D>();
        // Runs Awake and Start once for every script on an active object and advances Time.time by
        // .02 s.
        Scene.Step();
    }

    /// <summary>
    /// The GameObject constructor adds the object to Scene.objects, so nothing else is needed to
    /// put it in the scene.
    /// </summary>
    private static GameObject Place(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var placed = new GameObject(name) { tag = tag };
        placed.transform.position = new Vector3(x, y, 0);
        return placed;
    }

    // Keys: up, down, left, right, attack
    private static GameObject Player(string name, float x, TestamentManager testament, params KeyCode[] keys)
    {
        GameObject player = Place(name, x, 0, "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        player.AddComponent<Animator>();
        player.AddComponent<PlayerMovementController>().Set("maxSpeed", 5f)
            .Set("upKey", keys[0]).Set("downKey", keys[1]).Set("leftKey", keys[2]).Set("righKey", keys[3]);
        player.AddComponent<PlayerAttackManager>().Set("attackKey", keys[4]);
        // Both children start inactive; the tests find AttackArea shown by an attack and Elements
        // shown on picking up the testament.
        Child(player, "AttackArea").AddComponent<PlayerAttackArea>().Set("testamentController", testament);
        Child(player, "Elements");
        return player;
    }

    private static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.SetActive(false);
        return child;
    }

    // A slot's button, its image showing a blank placeholder sprite
    private static Button SlotButton()
    {
        var button = new GameObject("Slot").AddComponent<Button>();
        return button.Set("image", button.gameObject.AddComponent<Image>().Set("sprite", new Sprite()));
    }

    // The physics engine's part: the contact normal points from other to receiver
    public static void Collide(GameObject receiver, GameObject other)
    {
        Vector2 normal = receiver.transform.position - other.transform.position;
        // Each MonoBehaviour on the receiver that defines OnCollisionEnter2D gets the call; the
        // others are skipped.
        receiver.SendMessage("OnCollisionEnter2D", new Collision2D(other, normal.normalized));
    }

    /// <summary>
    /// Passes the other object's first Collider2D, or null when it has none.
    /// </summary>
    public static void Trigger(GameObject receiver, GameObject other) => receiver.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
}
