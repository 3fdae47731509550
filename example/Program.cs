/*
 * Runs the game from text commands. run resets the engine, registers the menu and level scenes
 * with layMenu and layLevel as their layouts, and runs one frame to lay out the menu. It then
 * reads one command per line until input ends or a quit is requested. command sets input or sends
 * messages and advances frames; unless it returns an error text, status prints a line of observed
 * state. The level part of that line reads objects that layLevel stored in static fields.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The engine's part: lays out the two scenes, runs frames on typed commands, prints a status line.
public static class Program
{
    /// <summary>
    /// Shader name that run loads and the wheel's material looks up; Shader.Find only finds loaded
    /// names.
    /// </summary>
    const string blur = "Hidden/Post FX/Motion Blur";

    public static void Main()
    {
        run(Console.In);
    }

    public static void run(TextReader input)
    {
        // Makes '.' the decimal mark, both for float.Parse of commands and for the numbers status
        // prints.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Clears objects, coroutines, time, axes and scenes left by an earlier run in the same
        // process, since the engine keeps them in statics.
        Engine.Reset();
        Shader.Load(blur);
        // The factory is disposed right after, and this log is the first line printed.
        using (var materials = new MaterialFactory())
            Debug.Log("post-processing material: " + materials.Get(blur).name);
        SceneManager.buildScenes = new() { (GlobalConstants.MAINMENU, layMenu), (GlobalConstants.FIRSTLEVEL, layLevel) };
        // LoadScene only marks index 0 as pending; the next Frame lays out the menu at its end, so
        // Awake runs there and Start one frame later.
        SceneManager.LoadScene(0);
        Engine.Frame();
        string line;
        // The quit flag is checked before each read, so lines after a quit are never read.
        while (!Application.quitRequested && (line = input.ReadLine()) != null)
        {
            try
            {
                Console.WriteLine(command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ?? status());
            }
            catch (SystemException e)
            {
                // Bad key names, missing words, unparsable numbers and unknown object names end up
                // here, and the loop goes on.
                Console.WriteLine(line + ": " + e.Message);
            }
        }
    }

    static string command(string[] w)
    {
        // The count comes from the last word: "wait 5" gives 5, "press UpArrow" gives 1 because
        // UpArrow is no number, and "wait 0" gives 0, so no frame runs.
        int count = int.TryParse(w.LastOrDefault(), out int last) ? last : 1;
        switch (w.FirstOrDefault())
        {
            case "wait":
                frames(count);
                break;
            case "press":
                // Words starting with a digit are the count, not keys, so "press UpArrow 2" holds
                // only UpArrow; names must match KeyCode exactly.
                var keys = w.Skip(1).Where(k => !char.IsDigit(k[0])).Select(Enum.Parse<KeyCode>).ToList();
                // The key stays held through all the frames but is down only in the first, because
                // SetKey marks it down once and each frame clears that mark.
                keys.ForEach(k => Input.SetKey(k, true));
                frames(count);
                keys.ForEach(k => Input.SetKey(k, false));
                break;
            case "axis":
                Input.axes[w[1]] = float.Parse(w[2]);
                break;
            case "enter" or "exit":
                string message = w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                // With "enter Kiddo Enemy", each object gets the other's collider and the message
                // climbs to parents, so Player's MovePlayerTest gets Enemy's collider; an object
                // made without a tag has no collider and passes null.
                GameObject a = find(w[1]), b = find(w[2]);
                a.SendMessageUpwards(message, b.GetComponent<Collider>());
                b.SendMessageUpwards(message, a.GetComponent<Collider>());
                break;
            case "send":
                // The optional fourth word goes as a float, as in "send Enemy getDamage 60";
                // without it the method gets null.
                find(w[1]).SendMessage(w[2], w.Length > 3 ? float.Parse(w[3]) : null);
                break;
            default:
                return "unknown command: " + string.Join(" ", w);
        }
        return null;
    }

    static void frames(int count)
    {
        for (int i = 0; i < count && !Application.quitRequested; i++)
            Engine.Frame();
    }

    static GameObject find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object named " + name);

    /// <summary>
    /// Gives "gone" when no active object has the name; 0.## prints 1.234 as 1.23 and 3 as 3.
    /// </summary>
    static string at(string name) => GameObject.Find(name)?.transform.position is Vector3 p ? $"({p.x:0.##},{p.y:0.##},{p.z:0.##})" : "gone";

    static MovePlayerTest player;
    static ChangeAvatar avatar;
    static CanvasGroup fade;
    static Transform view;
    static Rigidbody wheel, crate;

    static string status()
    {
        var music = SoundManager.Instance.GetComponent<AudioSource>();
        string line = $"t={Time.time:0.00} scene={SceneManager.GetActiveScene().name} music={(music.isPlaying ? music.clip.name : "none")}";
        LevelManager level = LevelManager.Instance;
        if (level == null)
            return line;
        Color glow = avatar.kiddoMaterial.GetColor("_EmissionColor");
        // yaw is atan2(forward.x, forward.z) in degrees: forward (0,0,1) gives 0, and a 20° turn
        // about y gives 20; icons counts the transforms parented to the HUD.
        return line + $" avatar={avatar.img.sprite?.name} glow=({glow.r},{glow.g},{glow.b}) player={(level.isKiddoActive ? "kiddo" : "shadow")}"
            + $" emotion={player.getSelectedEmotion()} on={player.getIsEmotionActive()} Enemy={at("Enemy")} Waiter={at("Waiter")} cube={at("Cube")}"
            + $" icons={UnityEngine.Object.FindObjectsOfType<Transform>().Count(t => t.parent == avatar.transform)} gameover={fade.alpha:0.##}"
            + $" hud={avatar.gameObject.activeSelf} yaw={MathF.Atan2(view.forward.x, view.forward.z) * 180 / MathF.PI:0.##} follow={at("Follower")}"
            + $" wheel={wheel.angularVelocity.x:0.##} motion={wheel.GetComponent<Renderer>().material.GetFloat(Shader.PropertyToID("_MotionAmount")):0.##}"
            + $" crate={crate.transform.position.y:0.##} fall={crate.velocity.y:0.##}";
    }

    // A tag gives the object a box collider too.
    static GameObject make(string name, float x = 0, float z = 0, string tag = null)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, 0, z);
        if (tag != null)
        {
            g.tag = tag;
            g.AddComponent<BoxCollider>();
        }
        return g;
    }

    static void layMenu()
    {
        GameObject managers = make("Managers");
        managers.AddComponent<InputManager>();
        managers.AddComponent<AudioSource>();
        var sound = managers.AddComponent<SoundManager>();
        (sound.menuMusic, sound.gameMusic) = (new AudioClip { name = "menu" }, new AudioClip { name = "game" });
        make("Menu").AddComponent<MainMenu>();
    }

    static void layLevel()
    {
        var level = make("LevelManager").AddComponent<LevelManager>();
        player = make("Player").AddComponent<MovePlayerTest>();
        level.kiddo = make("Kiddo", 0, 0, GlobalConstants.PLAYER).transform;
        level.shadow = make("Shadow", 3, 0, GlobalConstants.PLAYER).transform;
        // Both are children of Player, so trigger messages sent to either climb to its
        // MovePlayerTest.
        level.kiddo.parent = level.shadow.parent = player.transform;
        GameObject enemy = make("Enemy", 3, 16, GlobalConstants.ENEMY);
        enemy.AddComponent<NavMeshAgent>().speed = 5;
        var patrol = enemy.AddComponent<GenericEnemy>();
        patrol.positionsTransform = new() { make("PointA", 3, 3).transform, make("PointB", 3, 16).transform };
        patrol.deathPrefab = make("Death");
        GameObject waiter = make("Waiter", -6, 6, GlobalConstants.ENEMY);
        waiter.AddComponent<NavMeshAgent>();
        var waiting = waiter.AddComponent<GenericEnemy>();
        waiting.onTrigger = waiting.notMove = true;
        // "Untagged" is not null, so these two still get box colliders and can be named in enter
        // and exit.
        make("MapTrigger", -3, -3, "Untagged").AddComponent<EventTrigger>();
        make("Cube", -1, 0, "Untagged").AddComponent<InteractibleObject>();

        GameObject canvas = make("Canvas"), hud = make("HUD");
        avatar = hud.AddComponent<ChangeAvatar>();
        avatar.img = hud.AddComponent<Image>();
        avatar.spriteList = new[] { "rage", "fear", "joy" }.Select(n => new Sprite { name = n }).ToList();
        avatar.kiddoMaterial = new Material(null);
        (avatar.emissionRage, avatar.emissionFear, avatar.emissionJoy) = (new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0));
        avatar.kiddoMaterial.SetColor("_EmissionColor", avatar.emissionRage);
        var feedback = hud.AddComponent<InteractableFeedback>();
        (feedback.parent, feedback.feedbackPrefab) = (hud, make("FeedbackIcon"));
        var gameOver = canvas.AddComponent<GameOver>();
        (gameOver.HUDPanel, gameOver.gameOverPanel) = (hud, make("GameOverPanel"));
        fade = gameOver.gameOverPanel.AddComponent<CanvasGroup>();

        view = make("Camera", 0, -8).transform;
        view.gameObject.AddComponent<CameraController>().initialRotation = new Vector3(30, 0, 0);
        make("Follower").AddComponent<StayOnPlayer>().offset = new Vector3(0, 5, -5);
        wheel = make("Wheel").AddComponent<Rigidbody>();
        wheel.useGravity = false;
        var controller = wheel.gameObject.AddComponent<ExampleWheelController>();
        controller.acceleration = 500;
        controller.motionVectorRenderer = wheel.gameObject.AddComponent<Renderer>();
        controller.motionVectorRenderer.material = new Material(Shader.Find(blur));
        crate = make("Crate", -8).AddComponent<Rigidbody>();
        // Setting y alone works because position is a field, not a property; the crate starts at
        // (-8,20,0).
        crate.transform.position.y = 20;
        crate.gameObject.AddComponent<CustomGravity>().gravityScale = 2;
        make("Tester").AddComponent<InputManagerTester>();
    }
}
