/*
 * Runs the game end to end through Program.run and checks its printed lines. output feeds
 * semicolon-separated commands and captures the console. level first starts a game from the menu
 * and keeps only the status lines of the given commands, and get and num read one key from a
 * status line. Expected numbers follow from the 0.02 s frame and the layout in Program.layLevel;
 * two tests check the post-processing classes directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.PostProcessing;
using Xunit;

// The stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    static string[] output(string commands)
    {
        TextWriter console = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        // Semicolons become line breaks, so each part is read as one command, and run ends when
        // the reader runs dry.
        Program.run(new StringReader(commands.Replace(';', '\n')));
        Console.SetOut(console);
        return text.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    // The status lines of the commands after a game is started from the menu.
    static string[] level(string commands) => output("press JoystickButton0;wait 1;" + commands).Where(l => l.StartsWith("t=")).Skip(2).ToArray();

    /// <summary>
    /// Takes the first word that starts with the key and '=': for "follow" on "... follow=(3,5,-5)
    /// ..." it gives "(3,5,-5)".
    /// </summary>
    static string get(string line, string key) => line.Split(' ').First(w => w.StartsWith(key + "=")).Substring(key.Length + 1);

    /// <summary>
    /// num(l, "Enemy", 2) on "Enemy=(3,0,16)" gives 16, while a "gone" value throws
    /// FormatException.
    /// </summary>
    static float num(string line, string key, int part = 0) => float.Parse(get(line, key).Trim('(', ')').Split(',')[part]);

    [Fact]
    public void menu()
    {
        // lines[0] is the material log, [1] follows wait 1, and [2] follows the press that starts
        // the level.
        string[] lines = output("wait 1;press JoystickButton0");
        Assert.Contains("scene=MainMenu music=menu", lines[1]);
        Assert.Contains("scene=TutorialLight music=game", lines[2]);
        // Two lines mean the loop stopped before reading wait 1, since run checks quitRequested
        // before each read.
        Assert.Equal(2, output("send Menu quit;wait 1").Length);
    }

    [Fact]
    public void padButtons()
    {
        // The first press leaves the menu; the second holds all six buttons for one frame, and
        // only lines ending in "dal pad" are compared, in order.
        string[] lines = output("press JoystickButton0;wait 1;press JoystickButton0 JoystickButton1 JoystickButton4 JoystickButton5 JoystickButton7 JoystickButton6");
        Assert.Equal(new[] { "a dal pad", "b dal pad" }.Concat(Enumerable.Repeat("genericTest dal pad", 4)), lines.Where(l => l.EndsWith("dal pad")));
    }

    [Fact]
    public void camera()
    {
        // lines[1] comes after 50 frames (1 s) with DX_Horizontal at 1, [2] after 500 more, and
        // [4] after 500 frames with the axis back at 0.
        string[] lines = level("axis DX_Horizontal 1;wait 50;wait 500;axis DX_Horizontal 0;wait 500");
        Assert.InRange(num(lines[1], "yaw"), 5, 19);
        Assert.InRange(num(lines[2], "yaw"), 19.9f, 20);
        Assert.InRange(num(lines[4], "yaw"), 0, 0.1f);
    }

    [Fact]
    public void follower()
    {
        // The kiddo at x 0, then the shadow at x 3 after LB, each plus the follower's offset
        // (0,5,-5).
        Assert.Equal(new[] { "(0,5,-5)", "(3,5,-5)" }, level("wait 1;press JoystickButton4").Select(l => get(l, "follow")));
    }

    [Fact]
    public void avatar()
    {
        // wait 0 runs no frame, so lines[0] is the starting state; each RB press then steps from
        // rage to fear to joy and back to rage, with layLevel's glow colours.
        string[] lines = level("wait 0;press JoystickButton5;press JoystickButton5;press JoystickButton5");
        Assert.Equal(new[] { "rage(1,0,0)RAGE", "fear(0,0,1)FEAR", "joy(1,1,0)JOY", "rage(1,0,0)RAGE" }, lines.Select(l => get(l, "avatar") + get(l, "glow") + get(l, "emotion")));
    }

    [Fact]
    public void gravity()
    {
        string[] lines = level("wait 25;wait 25");
        // 25 frames are 0.5 s, so a change of about -9.81 in fall speed means 19.62 per second
        // squared.
        Assert.InRange(num(lines[1], "fall") - num(lines[0], "fall"), -9.82f, -9.8f);
    }

    [Fact]
    public void wheel()
    {
        string[] lines = level("press UpArrow;press UpArrow 2;press DownArrow 9");
        // The spins change by 10 per held frame, 500 × 0.02: -10 after one frame, -30 after two
        // more, then nine DownArrow frames add 90 to reach 60.
        Assert.Equal(new[] { "-10 0.1", "-30 0.25", "60 -0.25" }, lines.Select(l => get(l, "wheel") + " " + get(l, "motion")));
    }

    [Fact]
    public void mapEvent()
    {
        string[] lines = level("enter Cube MapTrigger;wait 10;enter Kiddo MapTrigger;wait 10");
        // Ten frames after the cube, which is no player, enters the trigger, the waiter is still
        // at its start.
        Assert.Equal("(-6,0,6)", get(lines[1], "Waiter"));
        // Ten frames after the kiddo enters, it has left (-6,0,6) toward larger x and smaller z.
        Assert.True(num(lines[3], "Waiter") > -6 && num(lines[3], "Waiter", 2) < 6);
    }

    [Fact]
    public void feedback()
    {
        // Icon counts after enter, exit and a second exit are 1, 0, 0, so the extra exit removes
        // nothing more.
        Assert.Equal("100", string.Concat(level("enter Kiddo Cube;exit Kiddo Cube;exit Kiddo Cube").Select(l => get(l, "icons"))));
    }

    [Fact]
    public void push()
    {
        string[] lines = level("press JoystickButton1;wait 20;enter Kiddo Cube;press JoystickButton1;wait 20");
        // Pressing B with the cube out of contact leaves it in place after 20 frames.
        Assert.Equal("(-1,0,0)", get(lines[1], "cube"));
        // After the kiddo touches it and B is pressed, the cube's x is between -2 and -1.9 twenty
        // frames later.
        Assert.InRange(num(lines[4], "cube"), -2, -1.9f);
    }

    [Fact]
    public void enemy()
    {
        // With fear on, it turns at PointA; seeing the shadow, it chases the kiddo, then flees the shadow.
        string[] fear = level("press JoystickButton5;press JoystickButton0;wait 150;wait 50");
        // fear[2] comes after 150 frames and fear[3] after 50 more; z grows between them while x
        // stays 3.
        Assert.True(num(fear[3], "Enemy", 2) > num(fear[2], "Enemy", 2) && num(fear[3], "Enemy") == 3);
        // level starts a new run, so the engine is reset and the enemy starts again from (3,0,16).
        string[] seen = level("wait 150;press JoystickButton4;wait 100;send Enemy getDamage 60;send Enemy getDamage 60");
        Assert.True(num(seen[0], "Enemy") < 2.5f);
        var fled = new Vector3(num(seen[2], "Enemy"), 0, num(seen[2], "Enemy", 2));
        // 100 frames after LB, the enemy is more than 3.5 from the shadow's spot at (3,0,0).
        Assert.True(Vector3.Distance(fled, new Vector3(3, 0, 0)) > 3.5f);
        // Two hits of 60 remove the enemy.
        Assert.Equal("gone", get(seen[4], "Enemy"));
        // Find works after run returns because the static object list keeps the last run's objects
        // until the next Reset.
        Assert.True(Vector3.Distance(fled, GameObject.Find("Death(Clone)").transform.position) < 0.01f);
    }

    [Fact]
    public void gameOver()
    {
        string[] lines = level("press JoystickButton5;enter Kiddo Enemy;wait 50;wait 100");
        // Right after the contact, the panel's alpha is 0.01 and the HUD is hidden; 50 frames
        // later alpha has risen by 0.5.
        Assert.Contains("gameover=0.01 hud=False", lines[1]);
        Assert.Contains("gameover=0.51 hud=False", lines[2]);
        // 100 frames on, the avatar shows rage although RB chose fear, and the HUD is back with
        // alpha 0.
        Assert.Contains("avatar=rage", lines[3]);
        Assert.Contains("gameover=0 hud=True", lines[3]);
    }

    [Fact]
    public void materialFactory()
    {
        // Shader.Find only finds loaded shaders, and Engine.Reset does not clear loaded shaders.
        Shader.Load("Hidden/Post FX/Bloom");
        var factory = new MaterialFactory();
        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal(("PostFX - Bloom", HideFlags.DontSave), (bloom.name, bloom.hideFlags));
        // A shader that was never loaded gives ArgumentException.
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Missing"));
        factory.Dispose();
        // Dispose destroys the material, and the engine's == makes a destroyed Object equal null;
        // Assert.Null compares references and would see a live object.
        Assert.True(bloom == null);
    }

    class Model : PostProcessingModel
    {
        public int validations;

        public override void Reset()
        {
        }

        public override void OnValidate() => validations++;
    }

    [Fact]
    public void postProcessingModel()
    {
        var model = new Model { enabled = true };
        model.enabled = false;
        // Across the initializer's true and the later false, OnValidate runs exactly once.
        Assert.Equal(1, model.validations);
    }
}
