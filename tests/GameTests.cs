using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The scripts share static state (GameVariables), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads a scene as the example builds it and drives it through the engine stand-in.
public class GameTests
{
    private static void Load(int index)
    {
        Scenes.Register();
        Input.axes.Clear();
        Input.held.Clear();
        SceneManager.LoadScene(index);
        // LoadScene only records the index; this zero-length frame builds the scene at its end, so
        // the reset below still comes before the first Start of the new scripts, which runs in the
        // frame from Run.
        Engine.Frame(0);
        // A new run: the statics start at zero.
        foreach (var field in typeof(GameVariables).GetFields())
        {
            // Each public field of GameVariables gets its type's default: 0 or false for value
            // types, null otherwise.
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Run(0.02f);
    }

    private static void Run(float seconds)
    {
        // Rounding turns seconds into a whole frame count despite float error: 0.1 gives 5 frames,
        // 4.8 gives 240.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
        {
            Engine.Frame(0.02f);
        }
    }

    private static T Find<T>() where T : Object => Object.FindObjectsOfType<T>().FirstOrDefault();

    private static bool Shown(string text) => Object.FindObjectsOfType<Text>().Any(t => t.enabled && t.text == text);

    private static GameObject Spawn(int enemy, float x, float y)
    {
        // The clone is live at once but its scripts first Start in the next frame; index 0 is the
        // drone and 1 the gunship.
        return Object.Instantiate(Find<EnemyCreation>().theObjects[enemy], new Vector2(x, y), Quaternion.identity);
    }

    [Fact]
    public void PlayLoadsTheGameWithThreeLivesAndMenuLoadsTheMenu()
    {
        Load(0);
        Find<ShipChooser>().ToGame();
        // ToGame only requests the load: the first frame builds the game at its end and the second
        // runs its Start.
        Run(0.04f);
        Assert.Equal(1, SceneManager.loadedIndex);
        // Load zeroed Lives, so the 3 has to be set as the game scene starts.
        Assert.Equal(3, GameVariables.Lives);
        Assert.False(Shown("Game Over") || Shown("Quit") || Shown("Try Again"));
        Find<ShipChooser>().ToMenu();
        Run(0.02f);
        Assert.Equal(0, SceneManager.loadedIndex);
    }

    [Fact]
    public void ShipFliesAtMovespeedOnlyBeyondTheDeadZone()
    {
        Load(1);
        var ship = Find<ShipControl>().transform;
        Input.axes["Horizontal"] = 1;
        // The ship starts at x = -6 with movespeed 5: 50 frames of 0.02 s at full axis move it 5
        // units, to -1.
        Run(1);
        Assert.Equal(-1, ship.position.x, 0.01);
        Input.axes["Horizontal"] = 0.5f;
        Input.axes["Vertical"] = -0.5f;
        Run(1);
        Assert.Equal(-1, ship.position.x, 0.01);
        Assert.Equal(0, ship.position.y, 0.01);
    }

    [Fact]
    public void OnePressOfFMakesOneBulletThatGoesHalfASecondAfterItsFirstContact()
    {
        Load(1);
        Input.held.Add(KeyCode.F);
        // F is held for all five frames, but GetKeyDown is true only in the first, while the
        // previous frame's held set lacks F, so exactly one bullet comes.
        Run(0.1f);
        var bullet = Assert.Single(Object.FindObjectsOfType<BulletBehavior>()).transform;
        // Fired in the first frame from the ship at -6, then four frames at 10 units a second.
        Assert.Equal(-5.2, bullet.position.x, 0.01);
        // Its first contact is the ship, in its first frame.
        Run(0.42f);
        // 0.52 s after firing the bullet is still there; 0.04 s later it is gone.
        Assert.Single(Object.FindObjectsOfType<BulletBehavior>());
        Run(0.04f);
        Assert.Empty(Object.FindObjectsOfType<BulletBehavior>());
    }

    [Fact]
    public void CameraScrollsAtMovespeed()
    {
        Load(1);
        Run(2);
        Assert.Equal(2, Find<CameraMove>().transform.position.x, 0.05);
    }

    [Fact]
    public void WavesComeWhenSpawnRateRunsOutAndTheKnobsRiseInTurn()
    {
        Load(1);
        var creation = Find<EnemyCreation>();
        // SpawnRate 5 counts down: nothing at 4.8 s, the first wave by 5 s.
        Run(4.8f);
        Assert.Empty(Object.FindObjectsOfType<EnemyMovement>());
        Run(0.2f);
        var wave = Object.FindObjectsOfType<EnemyMovement>();
        Assert.InRange(wave.Length, 1, 3);
        Assert.All(wave, e => Assert.InRange(e.transform.position.x, 9.8f, 10));
        Assert.All(wave, e => Assert.InRange(e.transform.position.y, -4.1f, 4.1f));
        // At 10 s the wave interval shortens to 9 s, seen in the next wave at 15 s.
        Run(10.1f);
        // 0.1 s into the 9 s interval that began at 15 s, the countdown reads 8.9.
        Assert.Equal(8.9, creation.SpawnRate, 0.05);
        Assert.Equal(1, creation.spawnMin);
        Run(5);
        Assert.Equal(2, creation.spawnMin);
        Assert.Equal(3, creation.spawnMax);
        Run(10);
        Assert.Equal(4, creation.spawnMax);
        // However often the interval shortens, a wave waits at least a second.
        Load(1);
        creation = Find<EnemyCreation>();
        // With timerMax 0.1 the interval shortens every 0.1 s; after the wave at 5 s, the 1 s
        // floor counted down by 0.1 s reads about 0.9.
        creation.timerMax = 0.1f;
        Run(5.1f);
        Assert.InRange(creation.SpawnRate, 0.85f, 1);
    }

    [Fact]
    public void EnemiesGoLeftTurningEachSecondAndGunshipsFireEveryTimer()
    {
        Load(1);
        var drone = Spawn(0, 0, 0).transform;
        Spawn(1, 0, -3);
        Run(1);
        Assert.Equal(-2, drone.position.x, 0.05);
        // The drone at (0, 0) has moveSpeed 2: after 1 s it is 2 units left and 1 unit up.
        Assert.Equal(1, drone.position.y, 0.05);
        Run(0.9f);
        Assert.Equal(-3.8, drone.position.x, 0.05);
        Assert.Equal(0.1, drone.position.y, 0.05);
        // The gunship's fire.timer is 2, so no enemy bullet by 1.9 s and one by 2.1 s.
        Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "Enemy Bullet(Clone)");
        Run(0.2f);
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "Enemy Bullet(Clone)");
        // The first shot is gone 0.5 s after touching the gunship; the next comes at 4 s.
        Run(2);
        var shot = Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "Enemy Bullet(Clone)");
        Assert.InRange(shot.position.x, -4.6f, -4);
    }

    [Fact]
    public void BulletDamageKillsAnEnemyForPointsMetalAndAnExplosion()
    {
        Load(1);
        GameVariables.metal = 1;
        // The change is made on the prefab the ship's gun clones, and Instantiate copies public
        // fields, so every later shot deals 2.
        Find<FireProjectile>().Projectile.GetComponent<BulletBehavior>().BulletDamage = 2;
        var gunship = Spawn(1, -3, 0).GetComponent<EnemyMovement>();
        Input.held.Add(KeyCode.F);
        Run(0.3f);
        Assert.Equal(1, gunship.Health);
        Assert.Equal(0, GameVariables.Score);
        Input.held.Clear();
        // F is let go for a frame so that the previous frame's held set drops it and the next hold
        // counts as a new press.
        Run(0.02f);
        Input.held.Add(KeyCode.F);
        Run(0.3f);
        // The kill brings 300 for the gunship's 3 points and one metal, 1 to 2.
        Assert.Equal(300, GameVariables.Score);
        Assert.Equal(2, GameVariables.metal);
        Assert.Empty(Object.FindObjectsOfType<EnemyMovement>());
        Assert.Single(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "Explosion(Clone)");
    }

    [Fact]
    public void CatcherRecyclesEnemiesKeepingHealthAndDestroysOtherTaggedObjects()
    {
        Load(1);
        // Both enemies overlap the catcher: their centres are 0.5 apart in x against a combined
        // half-width of 1, and y = ±3 lies within its height.
        Spawn(1, -10.5f, -3).GetComponent<EnemyMovement>().Health = 2;
        Spawn(0, -10.5f, 3).tag = "other";
        Run(0.1f);
        var enemy = Assert.Single(Object.FindObjectsOfType<EnemyMovement>());
        Assert.Equal("Enemy", enemy.gameObject.tag);
        Assert.Equal(2, enemy.Health);
        Assert.InRange(enemy.transform.position.x, 9.9f, 10);
        Assert.InRange(enemy.transform.position.y, -4.1f, 4.1f);
    }

    [Fact]
    public void ShipTakesDamageAfterThreeSecondsLosesLivesRevivesAndTheGameEnds()
    {
        Load(1);
        var ship = Find<ShipControl>();
        var enemyBullet = Find<EnemyCreation>().theObjects[1].GetComponent<FireEnemy>().bullet;
        Spawn(0, -6, 0);
        Run(0.1f);
        Assert.Equal(3, ship.Health);
        Run(3);
        Spawn(0, -6, 0);
        Run(0.1f);
        Assert.Equal(2, ship.Health);
        // Enemy bullet clones placed on the ship take one health each; the second, at health 1,
        // ends this ship.
        Object.Instantiate(enemyBullet, new Vector2(-6, 0), Quaternion.identity);
        Run(0.1f);
        Assert.Equal(1, ship.Health);
        Object.Instantiate(enemyBullet, new Vector2(-6, 0), Quaternion.identity);
        Run(0.1f);
        var revived = Assert.Single(Object.FindObjectsOfType<ShipControl>());
        Assert.NotSame(ship, revived);
        Assert.Equal(2, GameVariables.Lives);
        Assert.Equal(-6, revived.transform.position.x, 0.01);
        GameVariables.Lives = 1;
        revived.Health = 0;
        Run(0.1f);
        Assert.Empty(Object.FindObjectsOfType<ShipControl>());
        Assert.True(Shown("Game Over") && Shown("Quit") && Shown("Try Again"));
    }

    [Fact]
    public void PickupGivesALifeBelowThreeAndPointsAtThree()
    {
        Load(1);
        GameVariables.Lives = 2;
        Find<ShipControl>().transform.position = new Vector2(4, 3);
        Run(0.04f);
        Assert.Equal(3, GameVariables.Lives);
        Assert.Equal(0, GameVariables.Score);
        Assert.Null(Find<PickUpScript>());
        Load(1);
        Find<ShipControl>().transform.position = new Vector2(4, 3);
        Run(0.04f);
        Assert.Equal(3, GameVariables.Lives);
        Assert.Equal(1000, GameVariables.Score);
    }

    [Fact]
    public void HudShowsScoreLivesAndHealth()
    {
        Load(1);
        GameVariables.Score = 1200;
        GameVariables.Lives = 2;
        Find<ShipControl>().Health = 1;
        Run(0.02f);
        Assert.True(Shown("Score :1200") && Shown("Lives :2") && Shown("HP :1"));
    }

    [Fact]
    public void HiScoreAboveTheSavedOneIsSavedAndReadAtTheNextStart()
    {
        Load(0);
        int higher = GameVariables.HiScore + 500;
        GameVariables.Score = higher;
        Run(0.02f);
        // The reload zeroes GameVariables.HiScore, so the text shown has to come from what was
        // saved, not from the static.
        Load(0);
        Assert.True(Shown("Hi-Score :" + higher));
    }

    [Fact]
    public void MetalBarStartsFullShowsTheFractionAndIsCutToTheMaximum()
    {
        Load(1);
        var bar = Find<MetalBar>().HealthBar.transform;
        Assert.Equal(1, bar.localScale.x);
        GameVariables.metal = 1;
        Run(0.02f);
        // Metal 1 of maxMetal 4 shows 0.25.
        Assert.Equal(0.25f, bar.localScale.x);
        GameVariables.metal = 6;
        Run(0.02f);
        Assert.Equal(4, GameVariables.metal);
        Assert.Equal(1, bar.localScale.x);
    }

    [Fact]
    public void BuyingAShipReplacesItForTwoMetalAndNeedsTwo()
    {
        Load(1);
        var chooser = Find<ShipChooser>();
        Find<ShipControl>().transform.position = new Vector2(-2, 1);
        chooser.SelectOptionB(chooser.OptionB);
        Run(0.04f);
        var ship = Assert.Single(Object.FindObjectsOfType<ShipControl>());
        Assert.Equal(8, ship.movespeed);
        Assert.Equal(-2, ship.transform.position.x, 0.01);
        Assert.Equal(2, GameVariables.metal);
        GameVariables.metal = 1.5f;
        chooser.SelectOptionC(chooser.OptionC);
        Run(0.04f);
        Assert.Same(ship, Assert.Single(Object.FindObjectsOfType<ShipControl>()));
        Assert.Equal(1.5f, GameVariables.metal);
        // The bought ship stays even when it runs before the old one.
        GameVariables.metal = 2;
        chooser.SelectOptionA(chooser.OptionA);
        // The test takes the newest object as the bought ship and moves it to the front of
        // Engine.objects, so in the next frame its scripts Start and Update before the old ship's.
        var bought = Engine.objects[^1];
        Engine.objects.Remove(bought);
        Engine.objects.Insert(0, bought);
        Run(0.04f);
        Assert.Equal(5, Assert.Single(Object.FindObjectsOfType<ShipControl>()).movespeed);
    }
}
