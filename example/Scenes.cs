// The host's part: builds the menu (build index 0) and the game (1) from the project's scripts, in
// their plainest working form, for the example and the tests. No art; sizes in world units.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// LoadScene only records an index; Engine.Frame clears the old objects and calls the builder
    /// stored here at the end of that frame, so this must run before the first load.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes[0] = Menu;
        SceneManager.scenes[1] = Game;
    }

    private static void Menu()
    {
        // Each new GameObject adds itself to Engine.objects, so these objects and the label's own
        // object are live at once.
        new GameObject("Ship Chooser").AddComponent<ShipChooser>();
        new GameObject("Hi-Score").AddComponent<HiScore>().HiScoreText = Label("");
    }

    private static void Game()
    {
        Make("Camera", 0, 0).AddComponent<CameraMove>().movespeed = 1;
        var explosion = Prefab(new GameObject("Explosion"));
        // Player shots are tagged Projectile, the tag the example's status line counts as bullets,
        // and have bulletSpeed 10.
        var bullet = Bullet("Bullet", "Projectile", 10);
        // Unlike the revival and chooser copies, the starting ship is live; it starts at the
        // revival spawn point.
        Ship(5, 3, explosion, bullet).transform.position = new Vector2(-6, 0);

        var hud = new GameObject("HUD");
        hud.AddComponent<Score>().ScoreText = Label("");
        hud.AddComponent<Lives>().LivesText = Label("");
        hud.AddComponent<Health>().HealthText = Label("");
        hud.AddComponent<HiScore>().HiScoreText = Label("");
        // HealthBar is a bare object; the tests read its localScale.x as the shown fraction.
        var metal = hud.AddComponent<MetalBar>();
        metal.maxMetal = 4;
        metal.HealthBar = new GameObject("Metal Bar");

        var revival = Make("Ship Revival", -6, 0).AddComponent<ShipRevival>();
        revival.spawnLocation = revival.transform;
        revival.Ship = Prefab(Ship(5, 3, explosion, bullet));
        revival.GameOver = Label("Game Over");
        revival.Quit = Label("Quit");
        revival.TryAgain = Label("Try Again");

        var creation = Make("Enemy Creation", 10, 0).AddComponent<EnemyCreation>();
        creation.spawnLocation = creation.transform;
        creation.timerMax = 10;
        creation.SpawnRate = 5;
        creation.spawnMin = 1;
        creation.spawnMax = 3;
        // Enemy arguments are health, points and moveSpeed: the gunship has 3, 3, 1 and the drone
        // below 1, 1, 2.
        var gunship = Enemy("Gunship", 3, 3, 1, explosion);
        // FireEnemy goes on the gunship prefab itself, so every clone carries it, holding the
        // enemy bullet with bulletSpeed -6.
        var fire = gunship.AddComponent<FireEnemy>();
        fire.timer = 2;
        fire.bullet = Bullet("Enemy Bullet", "Enemy", -6);
        // Order matters: index 0 is the drone and 1 the gunship, the indices the tests spawn by.
        creation.theObjects = new[] { Enemy("Drone", 1, 1, 2, explosion), gunship };

        // A 1 by 12 trigger at x = -11 spans y from -6 to 6; its spawnLocation is the enemy
        // creator's transform at x = 10.
        var catcher = Box(Make("Enemy Catcher", -11, 0), 1, 12, true).AddComponent<EnemyCatcher>();
        catcher.spawnLocation = creation.transform;
        Box(Make("Pickup", 4, 3), 1, 1, true).AddComponent<PickUpScript>();

        var chooser = new GameObject("Ship Chooser").AddComponent<ShipChooser>();
        // Ship options as (movespeed, health): A (5, 3), B (8, 2), C (3, 5).
        chooser.OptionA = Prefab(Ship(5, 3, explosion, bullet));
        chooser.OptionB = Prefab(Ship(8, 2, explosion, bullet));
        chooser.OptionC = Prefab(Ship(3, 5, explosion, bullet));
    }

    private static GameObject Ship(float movespeed, float health, GameObject explosion, GameObject bullet)
    {
        var ship = Box(new GameObject("Ship") { tag = "Player" }, 1, 1, false);
        var control = ship.AddComponent<ShipControl>();
        control.movespeed = movespeed;
        control.Health = health;
        ship.AddComponent<Animator>();
        control.PlayerSprite = ship.AddComponent<SpriteRenderer>();
        control.ASDeath = control.ASDamage = ship.AddComponent<AudioSource>();
        control.Death = new AudioClip { name = "ship hit" };
        control.Damage = new AudioClip { name = "ship crash" };
        control.Particles = explosion.transform;
        var gun = ship.AddComponent<FireProjectile>();
        gun.Projectile = bullet;
        gun.GunShoot = new AudioClip { name = "gunshot" };
        gun.AS = control.ASDeath;
        return ship;
    }

    private static GameObject Enemy(string name, int health, int points, float moveSpeed, GameObject explosion)
    {
        // Components are added after Prefab, which works because Prefab only takes the object out
        // of the live list.
        var enemy = Prefab(Box(new GameObject(name) { tag = "Enemy" }, 1, 1, false));
        var movement = enemy.AddComponent<EnemyMovement>();
        movement.Health = health;
        movement.points = points;
        movement.moveSpeed = moveSpeed;
        movement.ASDeath = movement.ASDamage = enemy.AddComponent<AudioSource>();
        movement.Death = new AudioClip { name = name + " death" };
        movement.Damage = new AudioClip { name = name + " damage" };
        movement.Particles = explosion.transform;
        return enemy;
    }

    private static GameObject Bullet(string name, string tag, float speed)
    {
        // Bullets are triggers, so any overlap sends OnTriggerEnter2D to both sides.
        var bullet = Prefab(Box(new GameObject(name) { tag = tag }, 0.2f, 0.2f, true));
        var behavior = bullet.AddComponent<BulletBehavior>();
        behavior.bulletSpeed = speed;
        behavior.BulletDamage = 1;
        return bullet;
    }

    private static Text Label(string text)
    {
        var label = new GameObject(text).AddComponent<Text>();
        label.text = text;
        return label;
    }

    private static GameObject Make(string name, float x, float y)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector2(x, y);
        return made;
    }

    private static GameObject Box(GameObject owner, float width, float height, bool trigger)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return owner;
    }

    // A prefab is held only to be cloned: it is taken out of the scene and never runs.
    private static GameObject Prefab(GameObject prefab)
    {
        // Instantiate still copies every component from it, while FindObjectsOfType no longer sees
        // it, so code reaches prefabs only through the fields that hold them.
        Engine.objects.Remove(prefab);
        return prefab;
    }
}
