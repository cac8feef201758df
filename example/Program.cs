// Does the engine's part: builds each scene in code, runs the frames and turns typed commands into input and contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Program
{
    /// <summary>
    /// Set by the Application.quitting handler registered below; Main stops reading commands once
    /// it is true, and a test reads it after clicking closeGame.
    /// </summary>
    public static bool quit;

    /// <summary>
    /// Registers a builder for every scene the game loads, since SceneManager.LoadScene only queues
    /// names found in builders and logs the rest. All seven level names share one builder, so every
    /// level gets the same layout.
    /// </summary>
    static Program()
    {
        Application.quitting += () => quit = true;
        SceneManager.builders["mainMenu"] = MainMenu;
        SceneManager.builders["optionsMenu"] = OptionsMenu;
        SceneManager.builders["gameOverMenu"] = GameOverMenu;
        for (int i = 1; i <= 7; i++)
        {
            SceneManager.builders["Level0" + i] = Level;
        }
    }

    static void Main()
    {
        // Set before anything touches PlayerPrefs, because PlayerPrefs reads its file only once,
        // on first use.
        PlayerPrefs.file = "playerprefs.txt";
        Console.WriteLine(Open());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    /// <summary>
    /// LoadScene only queues the scene; the frame applies it at its start and then runs Start and
    /// Update on the new objects, so Screen sees the built menu.
    /// </summary>
    public static string Open()
    {
        SceneManager.LoadScene("mainMenu");
        Frames(1);
        return Screen();
    }

    /// <summary>
    /// Each command runs its frames and returns the screen, except show, which reports without
    /// running a frame. An empty line, a missing word or a malformed number throws an
    /// IndexOutOfRange, Format or Argument exception, all SystemExceptions, and gives "not
    /// understood".
    /// </summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w[0])
            {
                case "click":
                    // GetMethod without flags matches only public methods, case-sensitively; the
                    // first behaviour on an active object with such a method, as for "click
                    // startPlay", picks the object, and SendMessage then reaches every behaviour
                    // on it.
                    MonoBehaviour button = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(w[1]) != null);
                    if (button == null)
                    {
                        return "no button " + w[1];
                    }
                    button.gameObject.SendMessage(w[1], null);
                    Frames(1);
                    break;
                case "key":
                    // "key right 10" parses "rightArrow" ignoring case and holds RightArrow for
                    // ten frames; the first of them is a key-down only if the frame before did not
                    // already hold that key, which a wait between two equal key commands ensures.
                    Input.held.Add(Enum.Parse<KeyCode>(w[1] + "Arrow", true));
                    Frames(int.Parse(w[2]));
                    Input.held.Clear();
                    break;
                case "touch":
                    // Positions are pixels on the 800 by 480 screen of the Camera stub, so x 700
                    // lies in the right half; the touch lasts the given frames and is then
                    // removed.
                    Input.touches = new[] { new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])) } };
                    Frames(int.Parse(w[3]));
                    Input.touches = new Touch[0];
                    break;
                case "wait":
                    Frames(int.Parse(w[1]));
                    break;
                case "hit":
                    GameObject a = Find(w[1]), b = Find(w[2]);
                    // Both sides get the contact, first object first, each with a Collision2D
                    // naming the other; the extra frame lets effects such as a queued scene load
                    // happen before the screen is read.
                    a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
                    b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
                    Frames(1);
                    break;
                case "enter":
                    GameObject c = Find(w[1]), d = Find(w[2]);
                    c.SendMessage("OnTriggerEnter2D", d.GetComponent<Collider2D>());
                    d.SendMessage("OnTriggerEnter2D", c.GetComponent<Collider2D>());
                    Frames(1);
                    break;
                case "show":
                    GameObject o = Find(w[1]);
                    Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                    return o.name + " at " + o.transform.position + (body ? " velocity " + body.velocity + " gravity " + body.gravityScale : "") + "\n" + Screen();
                default:
                    return "unknown command: " + line;
            }
        }
        catch (SystemException e)
        {
            // Exceptions thrown inside scripts are logged by MonoBehaviour.Call and never reach
            // here; a KeyNotFoundException from Find returns its own message, such as "no active
            // object spike".
            return e is KeyNotFoundException ? e.Message : "not understood: " + line;
        }
        return Screen();
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new KeyNotFoundException("no active object " + name);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            // A fixed step of 1/60 s, so "wait 60" is one second of game time at timeScale 1.
            PlayerLoop.Frame(1 / 60f);
        }
    }

    /// <summary>
    /// Lists the active scene's name, then name=text for each TextMesh or Text on an active object
    /// in scene order, skipping null texts, as in "mainMenu highScoreBoard=7".
    /// </summary>
    static string Screen()
    {
        string screen = SceneManager.GetActiveScene().name;
        foreach (Component c in Object.FindObjectsOfType<Component>())
        {
            string text = c is TextMesh m ? m.text : c is Text t ? t.text : null;
            if (text != null)
            {
                screen += " " + c.gameObject.name + "=" + text;
            }
        }
        return screen;
    }

    static GameObject Make(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        o.transform.position = new Vector3(x, y, z);
        // Every object gets a Collider2D so the hit and enter commands can hand one to the other
        // side.
        o.AddComponent<Collider2D>();
        return o;
    }

    static void MainMenu()
    {
        Make("camera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
        Make("gameController").AddComponent<gameController>();
        Make("menu").AddComponent<menuController>();
        // The board is assigned after AddComponent has already run Awake, but before the next
        // frame's Start.
        Make("highScore").AddComponent<HighScore>().highScoreBoard = Make("highScoreBoard").AddComponent<TextMesh>();
        Make("square", "Untagged", 500, 330).AddComponent<SquarePass>();
        Make("bar", "Untagged", 0, 4).AddComponent<VerticalColorAnim>();
    }

    static void OptionsMenu()
    {
        Make("menu").AddComponent<menuController>();
        for (int i = 2; i <= 7; i++)
        {
            Make(i + "L");
        }
        GameObject noticePanel = Make("noticePanel");
        // Deactivated at once so GameObject.Find cannot see it; the level selecter gets the
        // reference directly instead.
        noticePanel.SetActive(false);
        Make("levelSelecter").AddComponent<levelSelecter>().noticePanel = noticePanel;
    }

    static void GameOverMenu()
    {
        Make("menu").AddComponent<menuController>();
        GameObject score = Make("score");
        score.AddComponent<Text>();
        score.AddComponent<scre>();
    }

    static void Level()
    {
        ParticleSystem particles = Make("particles", "Untagged", 0, -20).AddComponent<ParticleSystem>();
        GameObject player = Make("player", "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<AudioSource>();
        Player script = player.AddComponent<Player>();
        script.levelBoard = Make("levelBoard").AddComponent<TextMesh>();
        script.scoreBoard = Make("scoreBoard").AddComponent<TextMesh>();
        script.d = particles;
        script.impact = new AudioClip();
        GameObject camera = Make("camera", "MainCamera", 0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<cameraFollow>().target = player.transform;
        foreach (string tag in new[] { "ground", "Finish", "fall", "gravityGround", "reverseGravityOn", "reverseGravityOff" })
        {
            // Each of these is named after its tag and placed at the origin, so commands can
            // address it by name.
            Make(tag, tag);
        }
        Make("locker1", "locker", 2, 1);
        Make("locker2", "locker", 4, 1);
        Make("Destroyer", "Destroyer", 6, 0).AddComponent<Destroyer>().d = particles;
        BoatMove boat = Make("boat", "ground", 0, -3).AddComponent<BoatMove>();
        boat.leftPoint = Make("boatLeft", "Untagged", -2, -3).transform;
        boat.rightPoint = Make("boatRight", "Untagged", 2, -3).transform;
        GameObject plate = Make("weakPlate", "ground", 3, -2);
        plate.AddComponent<Rigidbody2D>().gravityScale = 0;
        plate.AddComponent<weakPlate>();
        Make("weakPlateTranslate", "ground", 5, -2).AddComponent<weakPlateTranslate>();
        GameObject spike = Make("spike", "Destroyer", 8, 4);
        spike.AddComponent<Rigidbody2D>().gravityScale = 0;
        spike.AddComponent<SpikeFall>();
        Make("gameOver", "Untagged", 0, -6).AddComponent<gameOver>();
        Make("Level").AddComponent<Level>();
        Transform sky = Make("sky").transform;
        GameObject prefab = Make("rainPrefab", "Untagged", 0, 20);
        GameObject drop = Make("rain", "Untagged", 1, 5);
        drop.transform.SetParent(sky);
        foreach (GameObject o in new[] { prefab, drop })
        {
            // Both objects get a Rain pointing at the template and the sky, but only the drop is
            // enabled: a disabled behaviour gets neither Start nor Update, so the template stays
            // idle at y 20.
            Rain rain = o.AddComponent<Rain>();
            rain.speed = 3;
            rain.prefab = prefab;
            rain.parent = sky;
            rain.enabled = o == drop;
        }
        GameObject pelsara = Make("pelsara", "Untagged", -4, 0);
        pelsara.AddComponent<Rigidbody2D>();
        PlayerPelsara p = pelsara.AddComponent<PlayerPelsara>();
        p.moveForce = 2;
        p.jump = 10;
        p.maxFBJump = 4;
        p.minFBJump = -4;
        p.playerMaxVelocity_y = 8;
        p.playerMinVelocity_y = -8;
    }
}
