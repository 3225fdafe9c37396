/*
 * Drives the game frame by frame through the example's scenes: each test starts from a freshly
 * built Level, moves objects by name, runs frames with Scenes.Run and checks positions, active
 * flags, animator parameters and the loaded scene. The helpers search Engine.objects, so they see
 * only the current scene and never prefabs. Tests that shorten Invoke's timings set them before
 * running any frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's behaviours, through the example's scenes and the stand-in's frames.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one; Invoke's timings
    /// are static and would otherwise keep a previous test's values.
    /// </summary>
    public GameTests()
    {
        Invoke.TIME_ENEMY = 30;
        Invoke.TIME_GAME = 80;
        Scenes.Start();
    }

    /// <summary>
    /// Returns the first object of that name, active or not, or null, so Pos, Put and Param throw
    /// on a name the current scene lacks.
    /// </summary>
    private static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    private static Vector3 Pos(string name) => Find(name).transform.position;

    private static void Put(string name, Vector3 position) => Find(name).transform.position = position;

    private static object Param(string name, string parameter) => Find(name).GetComponent<Animator>().parameters[parameter];

    /// <summary>
    /// Keeps asteroids and wave enemies off the player, at z 0.
    /// </summary>
    private static void PlayerAside() => Put("Player", new Vector3(0, 0, 100));

    /// <summary>
    /// EnemyShoot from the first frame, with no waves around it.
    /// </summary>
    private static GameObject EnemyAtOnce()
    {
        // Set before any frame, so EnemyShoot is on within the two frames; hiding both spawners
        // keeps asteroids and wave enemies away from it.
        Invoke.TIME_ENEMY = 0;
        Scenes.Run("-", 0.04f);
        Find("Asteroids").SetActive(false);
        Find("Enemies").SetActive(false);
        return Find("EnemyShoot");
    }

    [Fact]
    public void KeysMoveTheShipDiagonalsAddAStepAndTheDriftGoesOn()
    {
        // One frame of D puts x at 0.09, and two idle frames add 0.03 each to reach 0.15: the ship
        // keeps drifting with no key held.
        Scenes.Run("D", 0.02f);
        Assert.Equal(0.09, Pos("Player").x, 4);
        Assert.False((bool)Param("Player", "upRightBool"));
        Scenes.Run("-", 0.04f);
        Assert.Equal(0.15, Pos("Player").x, 4);
        Scenes.Run("WA", 0.02f);
        // The expected values are written as sums: with W and A, x falls by 0.12 plus 0.018 and y
        // rises by the same 0.138.
        Assert.Equal(0.15 - 0.12 - 0.018, Pos("Player").x, 4);
        Assert.Equal(0.12 + 0.018, Pos("Player").y, 4);
        Assert.True((bool)Param("Player", "backBool"));
        Assert.False((bool)Param("Player", "upBool"));
        Scenes.Run("WD", 0.02f);
        Assert.True((bool)Param("Player", "upRightBool"));
    }

    [Fact]
    public void KeysDoNothingOnceThePlayerIsDead()
    {
        Scenes.Run("D", 0.02f);
        Find("Player").GetComponent<Controller>().EjecutarMuerte();
        Vector3 at = Pos("Player");
        Scenes.Run("WD", 0.5f);
        // An exact match after 0.5 s of keys shows that neither the keys nor any drift move a dead
        // ship.
        Assert.Equal(at, Pos("Player"));
    }

    [Fact]
    public void AnAsteroidTouchingThePlayerKillsItAndDeadLoadsThreeSecondsLater()
    {
        // At z 100 the player is far beyond the summed collider radii of anything at z 0, so
        // nothing touches it until it is moved.
        PlayerAside();
        Scenes.Run("-", 1.6f);
        GameObject asteroid = Find("Asteroid(Clone)");
        // Another object touching the asteroid changes nothing.
        Put("Teleporter", asteroid.transform.position);
        Scenes.Run("-", 0.02f);
        Assert.False(Controller.IsDead);
        Assert.Equal("Level", Engine.scene);

        // The portal goes back first, so the player touches only the asteroid and is not sent to
        // the exit.
        Put("Teleporter", new Vector3(5, 3, 0));
        Put("Player", asteroid.transform.position);
        Scenes.Run("-", 0.02f);
        Assert.True(Controller.IsDead);
        // Still Level at 2.9 s and Dead at 3.1 s brackets the three-second delay; the load clears
        // the list, leaving only Quit.
        Scenes.Run("-", 2.9f);
        Assert.Equal("Level", Engine.scene);
        Scenes.Run("-", 0.2f);
        Assert.Equal("Dead", Engine.scene);
        Assert.Equal(new[] { "Quit" }, Engine.objects.ConvertAll(o => o.name));
    }

    /// <summary>
    /// The bounds that the scripts read: the screen's corner at the camera's own z.
    /// </summary>
    private static Vector3 Bounds() => Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, -10));

    /// <summary>
    /// Runs to the first clone of a wave, due at that time, and checks that it comes then, off
    /// screen on the right.
    /// </summary>
    private static GameObject FirstOfWave(string clone, float seconds)
    {
        PlayerAside();
        Scenes.Run("-", seconds - 0.1f);
        Assert.Null(Find(clone));
        Scenes.Run("-", 0.2f);
        GameObject first = Find(clone);
        // Bounds() is (-10.26, -5.77, -20), because the z of -10 flips the half sizes' sign, so x
        // must lie between 19.03 and 20.53 and y between -7.77 and 7.77.
        Assert.InRange(first.transform.position.x, Bounds().x * -2 - 1.5f, Bounds().x * -2);
        Assert.InRange(first.transform.position.y, Bounds().y - 2, -Bounds().y + 2);
        return first;
    }

    [Fact]
    public void AsteroidsComeEveryOneAndAHalfSecondsFromTheRightAndGoPastTheLeftEdge()
    {
        GameObject asteroid = FirstOfWave("Asteroid(Clone)", 1.5f);
        Assert.InRange(asteroid.transform.position.y, Bounds().y, -Bounds().y);
        float x = asteroid.transform.position.x;
        Scenes.Run("-", 0.5f);
        // Half a second moves it 5 units left, a speed of 10 per second.
        Assert.Equal(x - 5, asteroid.transform.position.x, 3);
        Scenes.Run("-", 1.5f);
        Assert.Equal(2, Engine.objects.FindAll(o => o.name == "Asteroid(Clone)").Count);
        Scenes.Run("-", 2.2f);
        Assert.DoesNotContain(asteroid, Engine.objects);
        // At 5.8 s it has flown about 42 units from near 20, and its last position lies left of
        // -20.53, twice the left bound.
        Assert.True(asteroid.transform.position.x < Bounds().x * 2);
    }

    [Fact]
    public void WaveEnemiesComeEveryFiveSecondsSwayingAndGoPastTheLeftEdge()
    {
        GameObject wave = FirstOfWave("WaveEnemy(Clone)", 5);
        float x = wave.transform.position.x, low = float.MaxValue, high = float.MinValue;
        for (int i = 0; i < 50; i++)
        {
            Scenes.Run("-", 0.02f);
            low = System.Math.Min(low, wave.transform.position.y);
            high = System.Math.Max(high, wave.transform.position.y);
        }
        // Fifty frames make one second: x falls by 6 while y sways over a range of 3.5 to 4 units.
        Assert.Equal(x - 6, wave.transform.position.x, 2);
        Assert.InRange(high - low, 3.5f, 4f);
        Scenes.Run("-", 6);
        Assert.DoesNotContain(wave, Engine.objects);
        Assert.True(wave.transform.position.x < Bounds().x * 2);
    }

    [Fact]
    public void TheShootingEnemyChasesHoldsRetreatsFiresAndFreezesOnceThePlayerIsDead()
    {
        GameObject enemy = EnemyAtOnce();
        Assert.True(enemy.activeSelf);
        float distance = Vector3.Distance(enemy.transform.position, Pos("Player"));
        Scenes.Run("-", 0.5f);
        // From (8, 3) the player is more than stoppingDistance 5 away, so the enemy closes in at
        // speed 2, 1 unit in 0.5 s.
        Assert.Equal(distance - 1, Vector3.Distance(enemy.transform.position, Pos("Player")), 3);

        Put("EnemyShoot", new Vector3(4, 0, 0));
        Scenes.Run("-", 0.5f);
        // At distance 4, between retreatDistance 3 and stoppingDistance 5, it holds still.
        Assert.Equal(new Vector3(4, 0, 0), enemy.transform.position);

        Put("EnemyShoot", new Vector3(1, 0, 0));
        Scenes.Run("-", 0.5f);
        Assert.Equal(2, enemy.transform.position.x, 3);

        Assert.Null(Find("Shot(Clone)"));
        Scenes.Run("-", 0.6f);
        // No shot in the first 1.54 s and one by 2.14 s, matching startTimeBtShots of 2.
        Assert.NotNull(Find("Shot(Clone)"));

        Find("Player").GetComponent<Controller>().EjecutarMuerte();
        Put("EnemyShoot", new Vector3(8, 0, 0));
        object countdown = Param("EnemyShoot", "timebtShoots");
        Scenes.Run("-", 1);
        Assert.Equal(new Vector3(8, 0, 0), enemy.transform.position);
        // At (8, 0) it would chase a live player, so an unchanged position and countdown show both
        // are frozen.
        Assert.Equal(countdown, Param("EnemyShoot", "timebtShoots"));
    }

    [Fact]
    public void AShotFliesToWhereThePlayerStoodGoesOnArrivalAndKillsThePlayerItTouches()
    {
        EnemyAtOnce();
        Scenes.Run("-", 2.2f);
        GameObject shot = Find("Shot(Clone)");
        Vector3 aim = Pos("Player");
        Put("Player", new Vector3(0, -3, 0));
        Scenes.Run("-", 1);
        Assert.DoesNotContain(shot, Engine.objects);
        // The removed shot keeps its last position, exactly where the player stood, and misses the
        // player moved to (0, -3).
        Assert.Equal(aim, shot.transform.position);
        Assert.False(Controller.IsDead);

        Scenes.Run("-", 2);
        Assert.True(Controller.IsDead);
    }

    [Fact]
    public void TheTimelineShowsEnemyShootThenStopsTheWavesAndShowsTheEnd()
    {
        Invoke.TIME_ENEMY = 0.5f;
        Invoke.TIME_GAME = 1;
        Scenes.Run("-", 0.4f);
        Assert.False(Find("EnemyShoot").activeSelf);
        Scenes.Run("-", 0.2f);
        Assert.True(Find("EnemyShoot").activeSelf);
        Assert.False(Find("BlackHole").activeSelf);
        Scenes.Run("-", 1);
        Assert.False(Find("EnemyShoot").activeSelf);
        Assert.False(Find("Asteroids").activeSelf);
        Assert.False(Find("Enemies").activeSelf);
        Assert.True(Find("BlackHole").activeSelf);
        // With TIME_GAME of 1, the spawner hidden at 1 s leaves no asteroid due at 1.5 s.
        Assert.Null(Find("Asteroid(Clone)"));

        // Loading the level again starts it over.
        SceneManager.LoadScene("Level");
        // The load requested above happens at the end of this frame, so the checks see Level as
        // freshly built.
        Scenes.Run("-", 0.02f);
        Assert.True(Find("Asteroids").activeSelf);
        Assert.False(Find("BlackHole").activeSelf);
    }

    [Fact]
    public void ThePlayerTouchingTheEndLoadsFinalAndNothingElseDoes()
    {
        Invoke.TIME_GAME = 0;
        Scenes.Run("-", 0.04f);
        Put("Teleporter", Pos("BlackHole"));
        Scenes.Run("-", 0.02f);
        // Another collider on BlackHole leaves the scene unchanged; only the player loads Final,
        // at the end of the touching frame.
        Assert.Equal("Level", Engine.scene);
        Put("Player", Pos("BlackHole"));
        Scenes.Run("-", 0.02f);
        Assert.Equal("Final", Engine.scene);
    }

    [Fact]
    public void TeleportersSendThePlayerToTheirExitAndMoveToNewSpotsInTheirQuadrants()
    {
        Scenes.Run("-", 0.02f);
        Vector3 exit = Pos("TeleporterExit");
        Put("Player", Pos("Teleporter"));
        Scenes.Run("-", 0.02f);
        // The player lands exactly on the exit as it was, and then the portal and its exit both
        // move, each staying in its own quadrant.
        Assert.Equal(exit, Pos("Player"));
        Assert.True(Find("Teleporter").activeSelf);
        Assert.True(Pos("Teleporter").x > 0 && Pos("Teleporter").y > 0);
        Assert.True(Pos("TeleporterExit").x < 0 && Pos("TeleporterExit").y < 0);

        exit = Pos("Teleporter2Exit");
        Put("Player", Pos("Teleporter2"));
        Scenes.Run("-", 0.02f);
        Assert.Equal(exit, Pos("Player"));
        Assert.True(Pos("Teleporter2").x > 0 && Pos("Teleporter2").y < 0);
        Assert.True(Pos("Teleporter2Exit").x < 0 && Pos("Teleporter2Exit").y > 0);
    }

    [Fact]
    public void EnemyShootTouchingATeleporterGoesToItsExit()
    {
        EnemyAtOnce();
        Vector3 entry = Pos("Teleporter");
        Put("EnemyShoot", entry);
        Scenes.Run("-", 0.02f);
        Assert.Equal(Pos("TeleporterExit"), Pos("EnemyShoot"));
        // EnemyShoot goes to the exit too, but the portal stays where it was.
        Assert.Equal(entry, Pos("Teleporter"));
    }

    [Fact]
    public void TheFinalTextsFollowOneAnother()
    {
        SceneManager.LoadScene("Final");
        // Final loads at the end of the first frame; text1 shows alone until 4.9 s, text2 by 5.1
        // s, and the last three by 10.1 s, in creation order.
        Scenes.Run("-", 4.9f);
        Assert.Equal(new[] { "Final", "text1" }, Engine.objects.FindAll(o => o.activeSelf).ConvertAll(o => o.name));
        Scenes.Run("-", 0.2f);
        Assert.Equal(new[] { "Final", "text2" }, Engine.objects.FindAll(o => o.activeSelf).ConvertAll(o => o.name));
        Scenes.Run("-", 5);
        Assert.Equal(new[] { "Final", "text3", "regreso", "mono" }, Engine.objects.FindAll(o => o.activeSelf).ConvertAll(o => o.name));
    }

    [Fact]
    public void ClickingQuitInDeadStopsTheGame()
    {
        SceneManager.LoadScene("Dead");
        Scenes.Run("-", 0.02f);
        Assert.True(Scenes.Click("Quit"));
        Assert.True(Engine.quit);
    }
}
