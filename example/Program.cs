// The engine's part and no more: makes the scenes' objects in code, runs frames of 0.02 s with
// the keys of each typed line held, and prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Invariant culture makes float.Parse read a dot as the decimal mark and makes the printed
// positions use one, whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// Engine.Start loads the first scene in the list, so the game opens on Level, and Show prints it
// before any frame has run.
Scenes.Start();
Show();
string line;
// The loop ends at the end of input or once Engine.quit is set; the frames that set it are still
// printed by the Show at the loop's end.
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    // Empty entries are dropped, so repeated spaces still give two words, while a blank line gives
    // none and gets the usage message.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        if (words.Length != 2)
        {
            Console.WriteLine("type KEYS SECONDS (keys of W A S D, or - for none) or click NAME");
            // continue skips the Show at the loop's end, so a malformed line prints only the usage
            // text.
            continue;
        }
        if (words[0] == "click")
        {
            if (!Scenes.Click(words[1]))
            {
                Console.WriteLine("no button " + words[1]);
            }
        }
        else
        {
            // A bad number makes float.Parse throw FormatException, and a letter outside W A S D
            // makes Enum.Parse throw ArgumentException; in both cases no frame runs.
            Scenes.Run(words[0], float.Parse(words[1]));
        }
    }
    catch (Exception e) when (e is FormatException || e is ArgumentException)
    {
        Console.WriteLine(e.Message);
    }
    Show();
}

static void Show()
{
    Console.WriteLine("scene " + Engine.scene + (Engine.quit ? " (quit)" : ""));
    foreach (GameObject o in Engine.objects.Where(o => o.activeSelf))
    {
        Console.WriteLine($"  {o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00})");
    }
    // FindGameObjectWithTag sees only live objects, and Dead and Final have no Player, so there
    // the ?. gives null and the animator line is left out.
    Animator animator = GameObject.FindGameObjectWithTag("Player")?.GetComponent<Animator>();
    if (animator != null)
    {
        Console.WriteLine("  animator: " + string.Join(" ", animator.parameters.Select(p => p.Key + "=" + p.Value)));
    }
}

/// <summary>
/// The build's scenes, made in code: the level, "Dead" and "Final".
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Run turns seconds into frames by rounding seconds / FrameTime: 0.5 s gives 25 frames, and a
    /// negative time gives none.
    /// </summary>
    public const float FrameTime = 0.02f;

    /// <summary>
    /// The first pair is the scene loaded at start; the names are the only ones
    /// SceneManager.LoadScene accepts, since Engine.Request throws ArgumentException for any other.
    /// </summary>
    public static void Start() => Engine.Start(("Level", Level), ("Dead", Dead), ("Final", Final));

    /// <summary>
    /// Holds the keys (any of W A S D, or - for none) for that many seconds of frames.
    /// </summary>
    public static void Run(string keys, float seconds)
    {
        // Clearing first makes each line's keys replace the previous ones; Trim strips outer
        // dashes, so "-" holds nothing, but a dash between letters reaches Enum.Parse and throws.
        Engine.held.Clear();
        foreach (char key in keys.Trim('-'))
        {
            Engine.held.Add(Enum.Parse<KeyCode>(key.ToString(), true));
        }
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.quit; i++)
        {
            Engine.Frame(FrameTime);
        }
    }

    /// <summary>
    /// Clicks the active button object of that name: the Quit button calls quit.quitGame.
    /// </summary>
    public static bool Click(string name)
    {
        // Only an active object with a quit component counts; an object of that name without one
        // makes Click return false, as a missing name does.
        quit button = Engine.objects.Find(o => o.name == name && o.activeSelf)?.GetComponent<quit>();
        button?.quitGame();
        return button != null;
    }

    /// <summary>
    /// Objects made with prefab: true are only templates, and every field set on their components
    /// here is copied into each clone that Instantiate makes.
    /// </summary>
    private static void Level()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Controller>().animator = player.AddComponent<Animator>();
        player.AddComponent<Collider>();

        GameObject asteroid = new GameObject("Asteroid", prefab: true);
        asteroid.AddComponent<Asteroid>();
        asteroid.AddComponent<Rigidbody>();
        asteroid.AddComponent<Collider>();
        asteroid.AddComponent<TCollision>();
        GameObject asteroids = new GameObject("Asteroids");
        asteroids.AddComponent<deployAsteroids>().asteroidPrefab = asteroid;

        GameObject wave = new GameObject("WaveEnemy", prefab: true);
        wave.AddComponent<waveMove>();
        wave.AddComponent<Collider>();
        wave.AddComponent<TCollision>();
        GameObject enemies = new GameObject("Enemies");
        enemies.AddComponent<deployEnemy>().enemyPrefab = wave;

        GameObject shot = new GameObject("Shot", prefab: true);
        shot.AddComponent<bulletMov>().speed = 6;
        shot.AddComponent<Collider>().radius = 0.2f;
        // EnemyShoot starts at (8, 3) and inactive, so it gets no Start, Update or trigger until
        // it is activated.
        GameObject enemyShoot = new GameObject("EnemyShoot");
        enemyShoot.transform.position = new Vector3(8, 3, 0);
        Enemy enemy = enemyShoot.AddComponent<Enemy>();
        enemy.animator = enemyShoot.AddComponent<Animator>();
        enemy.speed = 2;
        enemy.stoppingDistance = 5;
        enemy.retreatDistance = 3;
        enemy.startTimeBtShots = 2;
        enemy.projectile = shot;
        enemyShoot.AddComponent<Collider>();
        enemyShoot.SetActive(false);

        GameObject end = new GameObject("BlackHole");
        end.transform.position = new Vector3(6, 0, 0);
        end.AddComponent<FinalCollision>();
        end.AddComponent<blackHole>();
        end.AddComponent<Collider>();
        end.SetActive(false);

        Invoke invoke = new GameObject("Invoke").AddComponent<Invoke>();
        invoke.enemyShoot = enemyShoot;
        invoke.asteroid = asteroids;
        invoke.enemies = enemies;
        invoke.final = end;

        // Each exit mirrors its entry through the origin, (5, 3) to (-5, -3) and (5, -3) to (-5,
        // 3), so it lies in the opposite quadrant.
        Teleporter teleporter = Portal("Teleporter", new Vector3(5, 3, 0), new Vector3(-5, -3, 0), out Transform exit).AddComponent<Teleporter>();
        teleporter.teleporter = teleporter.gameObject;
        teleporter.teleportTarget = exit;
        teleporter.player = player;
        teleporter.enemy = enemyShoot;
        Teleporter2 teleporter2 = Portal("Teleporter2", new Vector3(5, -3, 0), new Vector3(-5, 3, 0), out Transform exit2).AddComponent<Teleporter2>();
        teleporter2.teleporter = teleporter2.gameObject;
        teleporter2.teleportTarget = exit2;
        teleporter2.player = player;
        teleporter2.enemy = enemyShoot;
    }

    /// <summary>
    /// The exit is a separate object with no collider, so standing on it triggers nothing.
    /// </summary>
    private static GameObject Portal(string name, Vector3 position, Vector3 exitPosition, out Transform exit)
    {
        GameObject portal = new GameObject(name);
        portal.transform.position = position;
        portal.AddComponent<Collider>();
        Enable enable = portal.AddComponent<Enable>();
        enable.teleporter = portal;
        enable.animator = portal.AddComponent<Animator>();
        exit = new GameObject(name + "Exit").transform;
        exit.position = exitPosition;
        return portal;
    }

    private static void Dead()
    {
        new GameObject("Quit").AddComponent<quit>();
    }

    private static void Final()
    {
        FinalBehaviour final = new GameObject("Final").AddComponent<FinalBehaviour>();
        final.text1 = new GameObject("text1");
        final.text2 = new GameObject("text2");
        final.text3 = new GameObject("text3");
        final.regreso = new GameObject("regreso");
        final.mono = new GameObject("mono");
    }
}
