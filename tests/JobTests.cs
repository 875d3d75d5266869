using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Playables;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/jobs.md, through the scripts as a scene joins them, with the
/// rules that each job rests on.</summary>
public class JobTests : Host
{
    [Fact]
    public void Player1WalksTurnsJumpsAndBreaksThings()
    {
        Ground();
        var player = Player<PlayerController1>("Player1", 0, 0);
        var body = player.GetComponent<Rigidbody2D>();
        // Host.Player sets moveSpeed 4 and jumpForce 8, so an axis of -1 gives a velocity of -4
        // and the jump gives 8.
        Input.SetAxis("Horizontal1", -1);
        // Press holds W through one frame and then lets go, and the key counts as newly down only
        // in that frame.
        Press(KeyCode.W);
        Assert.Equal(-4, body.velocity.x);
        Assert.Equal(180, player.transform.eulerAngles.y);
        Run(1);
        Assert.Equal(0, body.velocity.y); // the jump waits 0.05 s
        // Two frames later is 2/32 s, 0.0625, which is past that 0.05 s wait.
        Run(2);
        Assert.Equal(8, body.velocity.y);
        var anim = player.GetComponentInChildren<Animator>();
        Assert.Equal(8, anim.GetFloat("yVelocity1"));
        Assert.True(anim.GetBool("Move"));
        Assert.True(anim.GetBool("IsGrounded"));

        Touch(player.gameObject, Make("vase", "可破坏物品"));
        Assert.Null(GameObject.Find("vase"));
    }

    [Fact]
    public void Player1JumpsOnlyOffTheGroundLayer()
    {
        // On layer 0 the ground is outside the whatIsGround mask 1 << 3, so the ground ray meets
        // nothing.
        Ground().layer = 0;
        var player = Player<PlayerController1>("Player1", 0, 0);
        Press(KeyCode.W);
        Run(3);
        Assert.Equal(0, player.GetComponent<Rigidbody2D>().velocity.y);
        Assert.False(player.isGrounded);
    }

    [Fact]
    public void Player2DoubleJumpsAndLandingRestoresTheJumps()
    {
        var ground = Ground();
        var player = Player<PlayerController2>("Player", 0, 0);
        var body = player.GetComponent<Rigidbody2D>();
        Input.SetAxis("Horizontal2", 1);
        // Unlike player 1's jump, this one shows in the frame of the press.
        Press(KeyCode.UpArrow);
        Assert.Equal(4, body.velocity.x);
        Assert.Equal(8, body.velocity.y);
        player.transform.position = new Vector3(0, 3); // the host's physics carries it up
        // The ground check is a child and moves with the body, so from y 2.5 its 0.2 ray falls
        // short of the ground top at -0.5 and this press is made in the air.
        Press(KeyCode.UpArrow);
        Assert.Equal(2, player.jumpCount);

        body.velocity = new Vector2(4, 0); // the top of the arc
        Press(KeyCode.UpArrow);
        Assert.Equal(0, player.jumpCount); // a third press only resets the count
        Assert.Equal(0, body.velocity.y);
        Press(KeyCode.UpArrow);
        Assert.Equal(1, player.jumpCount);
        Touch(player.gameObject, ground);
        Assert.Equal(0, player.jumpCount);
    }

    [Fact]
    public void Player2ClimbsWhileInsideALadder()
    {
        var player = Player<PlayerController2>("Player", 0, 0);
        var body = player.GetComponent<Rigidbody2D>();
        var ladder = Make("ladder", "梯子");
        // One frame runs first, so the scripts' Start has run before the trigger arrives.
        Run(1);
        Enter(player.gameObject, ladder);
        Assert.Equal(0, body.gravityScale);
        Input.SetKey(KeyCode.UpArrow, true);
        // 32 frames make one second, so climbing from 0 to 2.5 means 2.5 units a second; the 16
        // frames going down then take off 1.25.
        Run(32);
        Input.SetKey(KeyCode.UpArrow, false);
        Assert.Equal(2.5f, Y(player.gameObject));
        Input.SetKey(KeyCode.DownArrow, true);
        Run(16);
        Assert.Equal(1.25f, Y(player.gameObject));

        Exit(player.gameObject, ladder);
        Assert.False(player.Climb);
        Assert.Equal(3.5f, body.gravityScale);
        // Run moves nothing by itself, so once off the ladder the height stays where the last
        // climb left it, even with DownArrow still held.
        Run(16);
        Assert.Equal(1.25f, Y(player.gameObject));
    }

    [Fact]
    public void SwapTradesPlacesOncePerHalfSecondAndNeverWhileClimbing()
    {
        var player1 = Player<PlayerController1>("Player1", -2, 0);
        var player2 = Player<PlayerController2>("Player", 3, 0);
        var swap = player2.gameObject.AddComponent<PlayerSwap>();
        swap.player1 = player1.transform;
        swap.player2 = player2.transform;
        // 16 frames are half a second, the spacing the swaps keep.
        Run(16);
        Input.SetKey(KeyCode.G, true);
        Run(1);
        Assert.Equal(3, player1.transform.position.x);
        Assert.Equal(-2, player2.transform.position.x);
        // With G still held, nothing swaps for the next 15 frames, and the swap back comes on the
        // 16th, 0.5 s after the first.
        Run(15);
        Assert.Equal(3, player1.transform.position.x);
        Run(1);
        Assert.Equal(-2, player1.transform.position.x);
        Input.SetKey(KeyCode.G, false);

        var ladder = Make("ladder", "梯子");
        Enter(player2.gameObject, ladder);
        Run(16);
        // L is held while player 2 is on the ladder; the last assert shows that it swaps once the
        // ladder is left.
        Input.SetKey(KeyCode.L, true);
        Run(1);
        Assert.Equal(-2, player1.transform.position.x);
        Exit(player2.gameObject, ladder);
        Run(1);
        Assert.Equal(3, player1.transform.position.x);
    }

    [Fact]
    public void CrateMovesOnlyWhilePlayer1PushesItOrItIsOffTheGround()
    {
        Ground();
        var crate = Make("crate", "Box");
        var box = crate.AddComponent<Case>();
        box.Rb = crate.AddComponent<Rigidbody2D>();
        Engine.SetField(box, "groundCheck", Child("groundCheck", crate, -0.5f).transform);
        Engine.SetField(box, "groundCheckDistance", 0.2f);
        Engine.SetField(box, "whatIsGround", (LayerMask)(1 << GroundLayer));
        var player1 = Make("p1", "Player1");
        // The first frame runs Start, after which the crate is Static.
        Run(1);
        Assert.Equal(RigidbodyType2D.Static, box.Rb.bodyType);
        Touch(crate, Make("p2", "Player"));
        Assert.Equal(RigidbodyType2D.Static, box.Rb.bodyType);
        Touch(crate, player1);
        Assert.Equal(RigidbodyType2D.Dynamic, box.Rb.bodyType);
        Part(crate, player1);
        Assert.Equal(RigidbodyType2D.Static, box.Rb.bodyType);

        // At y 3 the crate's ground check ray no longer reaches the ground, so parting from player
        // 1 leaves it Dynamic.
        crate.transform.position = new Vector3(0, 3);
        Run(1);
        Touch(crate, player1);
        Part(crate, player1);
        Assert.Equal(RigidbodyType2D.Dynamic, box.Rb.bodyType);
    }

    [Fact]
    public void LiftsCounterweightEachOther()
    {
        var lift1 = Make("lift1");
        var lift2 = Make("lift2", x: 4);
        var side1 = Make("side1").AddComponent<Lift1>();
        var side2 = Make("side2", x: 4).AddComponent<Lift2>();
        // Both sides hold the same two lifts, so each result is the net of what is inside both
        // sides after one second, 32 frames.
        side1.lift1 = side2.lift1 = lift1;
        side1.lift2 = side2.lift2 = lift2;
        var player1 = Make("p1", "Player1");
        var crate = Make("crate", "Box");
        Enter(side1.gameObject, Make("p2", "Player"));
        Run(32);
        Assert.Equal((0f, 0f), (Y(lift1), Y(lift2)));

        Enter(side1.gameObject, player1);
        Run(32);
        Assert.Equal((-0.5f, 0.5f), (Y(lift1), Y(lift2)));
        Enter(side2.gameObject, crate);
        Run(32);
        Assert.Equal((0f, 0f), (Y(lift1), Y(lift2)));
        Exit(side1.gameObject, player1);
        Run(32);
        Assert.Equal((0.5f, -0.5f), (Y(lift1), Y(lift2)));
        Exit(side2.gameObject, crate);
        Run(32);
        Assert.Equal((0f, 0f), (Y(lift1), Y(lift2)));
    }

    [Fact]
    public void DoorOpensOncePlayer2HasLatchedBothButtons()
    {
        var pad1 = Make("button1");
        var sprite = pad1.AddComponent<SpriteRenderer>();
        var button1 = pad1.AddComponent<Button1>();
        var button2 = Make("button2").AddComponent<Button2>();
        var door = Make("door").AddComponent<Door>();
        door.objectToMove = door.gameObject;
        door.button1 = button1;
        door.button2 = button2;
        door.targetYPosition = 2;
        door.moveSpeed = 4;
        var player2 = Make("p2", "Player");
        Enter(pad1, Make("p1", "Player1"));
        Assert.False(button1.isButtonInTrigger1);
        Enter(pad1, player2);
        Enter(pad1, player2);
        Assert.True(button1.isButtonInTrigger1);
        Assert.True(sprite.flipX); // turned once, not back
        // A quarter second, 8 frames, with only button 1 latched leaves the door at 0.
        Run(8);
        Assert.Equal(0, Y(door.gameObject));

        Enter(button2.gameObject, player2);
        Run(24);
        Assert.Equal(2, Y(door.gameObject));
    }

    [Fact]
    public void WaterZoneSwapsTheMusicOnceAndRaisesTheWater()
    {
        var music = new GameObject("music").AddComponent<AudioSource>();
        music.clip = new AudioClip { name = "level" };
        music.gameObject.AddComponent<AudioController>();
        var water = new GameObject("audio").AddComponent<AudioSource>();
        water.gameObject.AddComponent<AudioManager>();
        var zone = Make("zone").AddComponent<openwater>();
        var rise = Make("water", y: -5).AddComponent<BigWater>();
        rise.riseSpeed = 2;
        Engine.SetField(rise, "openWaterScript", zone);
        Run(8);
        Assert.True(music.isPlaying);
        Assert.False(water.isPlaying);
        Assert.Equal(-5, Y(rise.gameObject));

        Enter(zone.gameObject, Make("p1", "Player1"));
        // The water climbs 2 in these 32 frames, one second, which matches riseSpeed 2.
        Run(32);
        Assert.False(music.isPlaying);
        Assert.True(water.isPlaying && water.loop);
        Assert.Equal("最后一关涨水", water.clip.name);
        Assert.Equal(-3, Y(rise.gameObject));
        music.Play();
        Enter(zone.gameObject, Make("p2", "Player"));
        Run(1);
        Assert.True(music.isPlaying); // the water clip was already started: nothing is handed off again
        AudioManager.stopBgm();
        Assert.False(water.isPlaying);
    }

    [Fact]
    public void CutscenePlaysWhenBothPlayersAreInside()
    {
        var audio = new GameObject("audio").AddComponent<AudioSource>();
        audio.gameObject.AddComponent<AudioManager>();
        var director = new GameObject("timeline").AddComponent<PlayableDirector>();
        var trigger = Make("escape");
        Engine.SetField(trigger.AddComponent<过场>(), "playableDirector", director);
        var player1 = Make("p1", "Player1");
        // One frame runs first, so Start has run before any player arrives.
        Run(1);
        // Player 1 leaves before player 2 comes, so the two are never inside together.
        Enter(trigger, player1);
        Exit(trigger, player1);
        Enter(trigger, Make("p2", "Player"));
        Assert.Equal(PlayState.Paused, director.state);

        Enter(trigger, player1);
        Assert.Equal(PlayState.Playing, director.state);
        Assert.Equal("最后逃出生天可用", audio.lastPlayed.name);
        Assert.False(trigger.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void DeathZoneHidesItselfOnlyAfterAPlayerEntered()
    {
        var zone = Make("death");
        var death = zone.AddComponent<death>();
        int died = 0;
        death.died = new UnityEvent();
        death.died.AddListener(() => died++);
        death.died.AddListener(death.checkdeath);
        // Called before any player has entered, checkdeath leaves the zone in place.
        death.checkdeath();
        Enter(zone, Make("rock"));
        Assert.Equal(0, died);
        Assert.NotNull(GameObject.Find("death"));

        Enter(zone, Make("p2", "Player"));
        Assert.Equal(1, died);
        // Find skips both destroyed and inactive objects, so the zone is gone either way.
        Assert.Null(GameObject.Find("death"));
    }

    [Fact]
    public void PickUpRemovesOnlyGoalObjects()
    {
        var pickup = Make("pickup");
        pickup.AddComponent<GetSomething>();
        Enter(pickup, Make("rock"));
        Enter(pickup, Make("key", "Goal"));
        Assert.NotNull(GameObject.Find("rock"));
        Assert.Null(GameObject.Find("key"));
    }

    [Fact]
    public void LevelEndsOnlyWithBothPlayersInsideTogether()
    {
        // Each case starts from a fresh scene through NewScene, so the second check sees none of
        // the first check's objects or loads.
        LevelEnd<wincheck1>(3);
        LevelEnd<wincheck2>(5);
    }

    void LevelEnd<T>(int next) where T : MonoBehaviour, new()
    {
        NewScene();
        var goal = Make("goal");
        var check = goal.AddComponent<T>();
        var player1 = Make("p1", "Player1");
        Engine.SetField(check, "Player1", player1);
        Engine.SetField(check, "Player2", Make("p2", "Player"));
        // The players enter and leave apart, with two frames each. Only the last Enter, with
        // player 2 still inside, has both players there at once.
        Enter(goal, player1);
        Run(2);
        Exit(goal, player1);
        Enter(goal, GameObject.Find("p2"));
        Run(2);
        Assert.Empty(loads);
        Enter(goal, player1);
        Run(2);
        Assert.Equal(new[] { next }, loads);
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        var menu = new GameObject("menu");
        var start = menu.AddComponent<StartGame>();
        start.OnButtonClick();
        Assert.Empty(loads);
        menu.AddComponent<Publicrestart>().Restart();
        start.targetUI = Make("ui");
        start.OnButtonClick();
        menu.AddComponent<UI>().targetUI = Make("ui");
        menu.GetComponent<UI>().OnButtonClick();
        menu.AddComponent<UI2>().targetUI = Make("ui");
        menu.GetComponent<UI2>().OnButtonClick();
        menu.AddComponent<Skip>().LoadScene("");
        menu.AddComponent<Restart>().restart();
        menu.AddComponent<SceneChange>().LoadScene("");
        menu.AddComponent<SceneSwitcher>().SwitchToScene();
        // The 7 is the empty test scene's own index, and the second 2 repeats the index that Skip
        // had just loaded.
        Assert.Equal(new[] { 7, 1, 4, 6, 2, 2, 0, 0 }, loads);
    }

    [Fact]
    public void LoadingScreensLoadAfterTheirDelay()
    {
        LoadsAfterDelay<loading>(4);
        LoadsAfterDelay<loading1>(6);
        LoadsAfterDelay<loading3>(0);
    }

    void LoadsAfterDelay<T>(int next) where T : MonoBehaviour, new()
    {
        NewScene();
        Engine.SetField(new GameObject("loading").AddComponent<T>(), "delayTime", 1f);
        // A one-second delay started in the first frame falls due 32 frames later. So nothing
        // loads through frame 32, and the scene loads in frame 33.
        Run(32);
        Assert.Empty(loads);
        Run(1);
        Assert.Equal(new[] { next }, loads);
    }

    [Fact]
    public void ComicShowsItsPagesInTurnThenLoadsTheLevel()
    {
        var comic = new GameObject("comic").AddComponent<comicanimation>();
        comic.images = new[] { "page1", "page2", "page3" }.Select(n => new GameObject(n).AddComponent<Image>()).ToArray();
        comic.displayTime = 1;
        comic.delayTime = 4;
        // Pages appear 32 frames apart, one a second from frame 1: the second in frame 33 and the
        // third in frame 65. The load comes in frame 129, four seconds after frame 1.
        Run(32);
        Assert.Equal(new[] { true, false, false }, Shown("page1", "page2", "page3"));
        Run(1);
        Assert.Equal(new[] { true, true, false }, Shown("page1", "page2", "page3"));
        Run(32);
        Assert.Equal(new[] { true, true, true }, Shown("page1", "page2", "page3"));
        Run(63);
        Assert.Empty(loads);
        Run(1);
        Assert.Equal(new[] { 2 }, loads);
    }

    /// <summary>
    /// Find reports only live objects, so a page that is inactive or destroyed reads false.
    /// </summary>
    static bool[] Shown(params string[] names) => names.Select(n => GameObject.Find(n) != null).ToArray();

    [Fact]
    public void PauseFreezesTimeUntilResumedAndQuitAsksToQuit()
    {
        var zone = Make("zone").AddComponent<openwater>();
        // With the zone already entered, the water rises from the first frame, by 0.5 in 16
        // frames.
        zone.isInsideSpecialZone = true;
        var rise = Make("water").AddComponent<BigWater>();
        Engine.SetField(rise, "openWaterScript", zone);
        new GameObject("loading").AddComponent<loading>().delayTime = 1;
        var time = new GameObject("pause").AddComponent<TimeManager>();
        Run(16);
        time.stop();
        // 64 paused frames leave both the height and the loading delay where the first half second
        // put them.
        Run(64);
        Assert.Equal(0.5f, Y(rise.gameObject));
        Assert.Empty(loads);
        time.resume();
        Run(16);
        Assert.Equal(1, Y(rise.gameObject));
        Assert.Empty(loads);
        // Half a second before the pause and half after add up to the one-second delay, so the
        // load comes one frame later, as in LoadsAfterDelay.
        Run(1);
        Assert.Equal(new[] { 4 }, loads);

        new GameObject("exit").AddComponent<ExitGame>().QuitGame();
        Assert.True(Application.quitAsked);
    }

    [Fact]
    public void BackgroundsFollowTheCameraAndTheMouse()
    {
        var camera = new GameObject("2DCamera");
        var hills = new GameObject("hills");
        hills.transform.position = new Vector3(5, 2);
        Engine.SetField(hills.AddComponent<BackGround>(), "parallaxEffect", 0.5f);
        var main = new GameObject("camera") { tag = "MainCamera" }.AddComponent<Camera>();
        main.pixelWidth = 200;
        main.pixelHeight = 100;
        var art = new GameObject("art").AddComponent<MenuParallax>();
        art.transform.position = new Vector3(1, 1);
        art.offsetMultiplier = 2;
        art.smoothTime = 0.25f;
        // The mouse sits on the top-right corner of this 200 × 100 screen, at viewport (1, 1).
        Input.mousePosition = new Vector3(200, 100);
        // One frame runs so that Start sees the camera at x 0 before it moves.
        Run(1);
        camera.transform.position = new Vector3(10, 0);
        Run(1);
        Assert.Equal((10f, 2f), (hills.transform.position.x, hills.transform.position.y));

        // Two frames in, the art has eased off its start at x 1 but has not yet reached 3.
        Assert.InRange(art.transform.position.x, 1.01f, 2.9f);
        for (int i = 0; i < 64; i++)
        {
            Run(1);
            Assert.InRange(art.transform.position.y, 1, 3); // eases in without passing the edge
        }
        // 66 frames, about 2 s or eight times smoothTime 0.25, leave x within 0.005 of 3.
        Assert.Equal(3, art.transform.position.x, 2);
    }
}
