using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the engine's part for the tests: builds objects as a scene would, runs frames,
/// moves input and sends the physics messages.</summary>
public abstract class Host
{
    public const float Frame = 1 / 32f;
    public const int GroundLayer = 3;
    protected readonly List<int> loads = new List<int>();

    protected Host() => NewScene();

    /// <summary>Loads the empty test scene (build index 7) and lets go of all input.</summary>
    protected void NewScene()
    {
        SceneManager.names = new[] { "Scene0", "Scene1", "Scene2", "Scene3", "Scene4", "Scene5", "Scene6", "Test" };
        SceneManager.LoadScene(7);
        SceneManager.loaded = scene => loads.Add(scene.buildIndex);
        loads.Clear();
        Time.timeScale = 1;
        foreach (var key in System.Enum.GetValues<KeyCode>()) Input.SetKey(key, false);
        Input.SetAxis("Horizontal1", 0);
        Input.SetAxis("Horizontal2", 0);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(Frame);
    }

    /// <summary>An object with a box collider, as most of a level's objects have.</summary>
    protected static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0)
    {
        var g = new GameObject(name) { tag = tag };
        g.AddComponent<BoxCollider2D>();
        g.transform.position = new Vector3(x, y);
        return g;
    }

    protected static GameObject Child(string name, GameObject parent, float dy = 0)
    {
        var g = new GameObject(name);
        g.transform.position = parent.transform.position + new Vector3(0, dy);
        g.transform.SetParent(parent.transform);
        return g;
    }

    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Run(1);
        Input.SetKey(key, false);
    }

    protected static void Enter(GameObject zone, GameObject other) =>
        zone.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());

    protected static void Exit(GameObject zone, GameObject other) =>
        zone.SendMessage("OnTriggerExit2D", other.GetComponent<Collider2D>());

    protected static void Touch(GameObject body, GameObject other) =>
        body.SendMessage("OnCollisionEnter2D", new Collision2D(other.GetComponent<Collider2D>()));

    protected static void Part(GameObject body, GameObject other) =>
        body.SendMessage("OnCollisionExit2D", new Collision2D(other.GetComponent<Collider2D>()));

    protected static GameObject Ground()
    {
        var ground = Make("ground", "Ground", 0, -1);
        ground.layer = GroundLayer;
        ground.GetComponent<BoxCollider2D>().size = new Vector2(40, 1);
        return ground;
    }

    /// <summary>A player body as the level builds it: a body, an animator child and a ground check
    /// half a unit below its centre.</summary>
    protected static T Player<T>(string tag, float x, float y) where T : MonoBehaviour, new()
    {
        var body = Make(tag, tag, x, y);
        body.AddComponent<Rigidbody2D>();
        Child("sprite", body).AddComponent<Animator>();
        var player = body.AddComponent<T>();
        Engine.SetField(player, tag == "Player1" ? "player1" : "player2", body);
        Engine.SetField(player, "moveSpeed", 4f);
        Engine.SetField(player, "jumpForce", 8f);
        Engine.SetField(player, "groundCheck", Child("groundCheck", body, -0.5f).transform);
        Engine.SetField(player, "groundCheckDistance", 0.2f);
        Engine.SetField(player, "whatIsGround", (LayerMask)(1 << GroundLayer));
        if (tag == "Player") Engine.SetField(player, "objectCheck", body.transform);
        return player;
    }

    protected static float Y(GameObject g) => g.transform.position.y;
}
