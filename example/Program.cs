// The start: plays the engine's part for one level of the real scripts on the engine stand-in.
// It builds the level's objects as a scene would, runs frames at 50 a second with a short fixed
// input, moves the bodies as the engine's physics would (velocity, gravity, the ground) and sends
// the trigger messages, printing a line at each step.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// A frame is 0.02 s, 50 a second, so each Play count below is in fiftieths of a second: 25 frames
// make half a second.
const float dt = 0.02f;
// The players' ground mask is 1 << 3, which is 8, so their ground rays meet only boxes on this
// layer, here the ground.
const int groundLayer = 3;

// Every object gets a box collider, since Enter passes the collider in its trigger message.
GameObject Make(string name, string tag, float x, float y, Transform parent = null)
{
    var g = new GameObject(name) { tag = tag };
    g.AddComponent<BoxCollider2D>();
    g.transform.position = new Vector3(x, y);
    g.transform.SetParent(parent);
    return g;
}

// Fields go in through Engine.SetField, which throws MissingFieldException when the script has no
// public or [SerializeField] field of that name, so each name here must match a field of T. Each
// named check becomes a child half a unit below the body's centre.
T Player<T>(string tag, float x, Transform parent, params string[] checks) where T : MonoBehaviour, new()
{
    var body = Make(tag, tag, x, 0, parent);
    body.AddComponent<Rigidbody2D>();
    Make("sprite", "Untagged", x, 0, body.transform).AddComponent<Animator>();
    var player = body.AddComponent<T>();
    Engine.SetField(player, tag == "Player1" ? "player1" : "player2", body);
    Engine.SetField(player, "moveSpeed", 3f);
    Engine.SetField(player, "jumpForce", 6f);
    foreach (var check in checks) Engine.SetField(player, check, Make(check, "Untagged", x, -0.5f, body.transform).transform);
    Engine.SetField(player, "groundCheckDistance", 0.1f);
    Engine.SetField(player, "whatIsGround", (LayerMask)(1 << groundLayer));
    return player;
}

// The ground spans x -30 to 30 with its top at y -0.5, which is where a check child sits while its
// body rests at y 0. A ray that starts on the box's edge hits it at distance 0.
var ground = Make("ground", "Ground", 0, -1);
ground.layer = groundLayer;
ground.GetComponent<BoxCollider2D>().size = new Vector2(60, 1);
var players = new GameObject("players");
var player1 = Player<PlayerController1>("Player1", -4, players.transform, "groundCheck");
var player2 = Player<PlayerController2>("Player", -2, players.transform, "groundCheck", "objectCheck");
var swap = players.AddComponent<PlayerSwap>();
swap.player1 = player1.transform;
swap.player2 = player2.transform;

var button1 = Make("button1", "Untagged", 2, 0);
button1.AddComponent<SpriteRenderer>();
var button2 = Make("button2", "Untagged", 4, 0);
var door = Make("door", "Untagged", 6, 0).AddComponent<Door>();
door.objectToMove = door.gameObject;
door.button1 = button1.AddComponent<Button1>();
door.button2 = button2.AddComponent<Button2>();
door.targetYPosition = 3;
door.moveSpeed = 2;

var music = new GameObject("music").AddComponent<AudioSource>();
music.clip = new AudioClip { name = "level music" };
music.gameObject.AddComponent<AudioController>();
var audio = new GameObject("audio").AddComponent<AudioSource>();
audio.gameObject.AddComponent<AudioManager>();
var zone = Make("water zone", "Untagged", 8, 0);
var water = Make("water", "Untagged", 8, -6).AddComponent<BigWater>();
Engine.SetField(water, "openWaterScript", zone.AddComponent<openwater>());
var goal = Make("goal", "Untagged", 12, 0).AddComponent<wincheck1>();
goal.Player1 = player1.gameObject;
goal.Player2 = player2.gameObject;

// Once a scene load is reported, Play runs no more frames, since the load has ended the scene.
string nextScene = null;
SceneManager.loaded = scene => nextScene = $"build index {scene.buildIndex}";

// Scripts run first through Engine.Step, and then the bodies move. Gravity adds -9.8 ×
// gravityScale × dt to the vertical velocity, and the position moves by velocity × dt. For
// example, a body at rest at 0 with gravityScale 1 gains -0.196, dips below 0 and is put back on
// the floor.
void Frame()
{
    Engine.Step(dt);
    foreach (var body in new[] { player1.GetComponent<Rigidbody2D>(), player2.GetComponent<Rigidbody2D>() })
    {
        body.velocity += new Vector2(0, -9.8f * body.gravityScale * dt);
        var from = body.transform.position;
        var to = from + (Vector3)body.velocity * dt;
        // A box one unit tall standing on the ground top at -0.5 has its centre at 0, so y 0 is
        // the floor: the body is held there and its fall is stopped.
        if (to.y < 0)
        {
            to.y = 0;
            body.velocity = new Vector2(body.velocity.x, 0);
            // Only a body that comes down from above the floor gets the collision message, so one
            // resting at 0 is not sent it every frame.
            if (from.y > 0) body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ground.GetComponent<Collider2D>()));
        }
        body.transform.position = to;
    }
}

string Describe(Component p)
{
    var v = p.GetComponent<Rigidbody2D>().velocity;
    return $"{p.tag} at ({p.transform.position.x:0.00}, {p.transform.position.y:0.00}) v ({v.x:0.00}, {v.y:0.00})";
}

// The input is applied once before the frames and stays until a later Play changes it, and a key
// set down here counts as pressed only in the first frame. Lines print after the frames, so they
// show the state at the end of the run.
void Play(string what, int frames, Action input = null)
{
    input?.Invoke();
    for (int i = 0; i < frames && nextScene == null; i++) Frame();
    Console.WriteLine($"{what,-40} | {Describe(player1)}, {Describe(player2)}");
    var clip = audio.isPlaying ? audio.clip : music.isPlaying ? music.clip : null;
    Console.WriteLine($"{"",-40} | door y {door.transform.position.y:0.00}, water y {water.transform.position.y:0.00}, " +
        $"playing {clip?.name ?? "nothing"}, next scene {nextScene ?? "none"}");
}

void Enter(GameObject zone, Component who, float x)
{
    who.transform.position = new Vector3(x, 0);
    zone.SendMessage("OnTriggerEnter2D", who.GetComponent<Collider2D>());
}

Play("start", 1);
Play("Horizontal1 -> 1, Horizontal2 -> 1", 25, () => { Input.SetAxis("Horizontal1", 1); Input.SetAxis("Horizontal2", 1); });
Play("axes -> 0, W: player 1 jumps", 20, () => { Input.SetAxis("Horizontal1", 0); Input.SetAxis("Horizontal2", 0); Input.SetKey(KeyCode.W, true); });
Play("W released: player 1 lands", 60, () => Input.SetKey(KeyCode.W, false));
Play("G: the players swap", 1, () => Input.SetKey(KeyCode.G, true));
Play("G released", 1, () => Input.SetKey(KeyCode.G, false));
Play("player 2 steps onto button 1", 10, () => Enter(button1, player2, 2));
Play("player 2 steps onto button 2: door opens", 75, () => Enter(button2, player2, 4));
Play("player 1 enters the water zone", 50, () => Enter(zone, player1, 8));
Play("both players reach the goal", 50, () => { Enter(goal.gameObject, player1, 12); Enter(goal.gameObject, player2, 12); });
