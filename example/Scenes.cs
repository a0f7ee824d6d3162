/*
 * Builds every scene of the example in code and registers each with the engine under a build index
 * and a name, so that SceneManager.LoadScene can find it by either. Register numbers the build
 * methods in array order (Menu 0, Game 1, Win 2, Waves 3, Stops 4, TopDown 5) and names each after
 * its method. Each build first clears Prefabs, then makes its objects with Make. Make turns any
 * object made under a prefab into part of that prefab. Lane builds the player and the enemy
 * prefabs, which Game, Waves and Stops then read back from Prefabs by name, so Lane must run
 * before those reads or the lookups throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>Builds each scene's objects in code, as the engine would load them from its scene files.</summary>
public static class Scenes
{
    /// <summary>The loaded scene's prefabs by name, for the start's spawn command.</summary>
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

    /// <summary>
    /// Application.LoadLevel numbers and SceneManager.LoadScene names both resolve through these
    /// registrations, so moving a method within the array changes its build index.
    /// </summary>
    public static void Register()
    {
        Action[] builds = { Menu, Game, Win, Waves, Stops, TopDown };
        for (int i = 0; i < builds.Length; i++)
        {
            // Copied into a local on each pass, because the lambda would otherwise capture the
            // loop's single i. That i ends at builds.Length, so every registered build would index
            // past the array.
            Action build = builds[i];
            Engine.Register(i, build.Method.Name, () =>
            {
                // Clearing first keeps the previous scene's prefabs away from the spawn command.
                // It also lets a new scene reuse a name such as "bullet" as a key.
                Prefabs.Clear();
                build();
            });
        }
    }

    static void Menu()
    {
        // The menu has no camera. MainMenu and OptionsMenu sit under the canvas, and OptionsMenu
        // starts inactive, so only the main menu shows at first.
        GameObject canvas = Make("Canvas", 0, 0);
        canvas.AddComponent<MenuController>();
        Make("MainMenu", 0, 0, canvas.transform, "Main Menu");
        Make("OptionsMenu", 0, 0, canvas.transform, "Options Menu").SetActive(false);
        Make("Reticle", 0, 0).AddComponent<MouseController>();
    }

    static void Game()
    {
        // The camera sits at z -15, behind the lane's z 0 plane, and at y -4, the same height as
        // the player.
        GameObject cam = MainCamera(-4, -15);
        Player player = Lane();
        Panel panel = Make("Panel", 0, 0).AddComponent<Panel>();
        panel.Cam = cam;
        // The waypoints a to f lie every 10 units along x at the player's height. The enemy
        // prefabs in the tuples that follow come from Prefabs, which Lane filled a few lines
        // above.
        panel.player = player.gameObject;
        (panel.a, panel.b, panel.c, panel.d, panel.e, panel.f) = (Point("a", 10, -4), Point("b", 20, -4),
            Point("c", 30, -4), Point("d", 40, -4), Point("e", 50, -4), Point("f", 60, -4));
        (panel.p1, panel.p2, panel.p3, panel.p32, panel.p4, panel.p45) =
            (Point("p1", 42, -4), Point("p2", 42, -4), Point("p3", 52, -4), Point("p32", 52, -1), Point("p4", 52, -4), Point("p45", 46, 0));
        (panel.p5, panel.p6, panel.p7, panel.p8) = (Point("p5", 62, -4), Point("p6", 56, 0), Point("p7", 62, -4), Point("p8", 62, -4));
        (panel.Snake, panel.Snake2, panel.worm, panel.worm2) = (Prefabs["Snake"], Prefabs["Snake2"], Prefabs["worm"], Prefabs["worm2"]);
        (panel.Bird, panel.Bird2, panel.Diver) = (Prefabs["Bird"], Prefabs["Bird2"], Prefabs["Diver"]);

        // A 2 by 2 box centred at y -3.5 puts the boss's bottom at -4.5, the top of the ground,
        // and gravity scale 0 keeps it there. The boss starts inactive and is handed to the panel.
        GameObject boss = Make("Boss", 64, -3.5f, null, "Boss");
        Box(boss, 2, 2, true);
        Body(boss, 0);
        BossAI wolf = boss.AddComponent<BossAI>();
        // The boss is among the scene's objects even while inactive, so Make keeps the muzzle in
        // the scene as the boss's child rather than making it a prefab.
        wolf.point = Make("Muzzle", -1.5f, 0, boss.transform).transform;
        // Prefab takes the shot out of the scene and files it under "BossShot", so the Box, Body
        // and BossProjectile added next all go onto the prefab.
        wolf.bullet = Prefab(Make("BossShot", 0, 0));
        Box(wolf.bullet, 0.3f, 0.3f, true);
        Body(wolf.bullet, 0);
        wolf.bullet.AddComponent<BossProjectile>();
        wolf.birds = Prefabs["Bird"];
        wolf.healthbar = Bar(boss.transform, 1000);
        boss.AddComponent<AudioSource>();
        wolf.Wolf_Charge = new AudioClip { name = "howl" };
        boss.SetActive(false);
        panel.boss = boss;

        Box(Make("SoundCollide", 36, -4, null, "SoundCollide"), 1, 1, true);
        Box(Prefab(Make("lock", 0, 0, null, "lock")), 1, 1, true);
        Prefab(Make("missile", 0, 0)).AddComponent<MissileController>().target_point = new Vector3(0.1f, 0, 0);
    }

    static void Win() => Make("LevelManager", 0, 0).AddComponent<LevelManager>();

    static void Waves()
    {
        // This camera stands 10 units back along z, closer than the Game scene's 15.
        GameObject cam = MainCamera(0, -10);
        Lane();
        Spawn spawn = Make("Spawn", 0, 0).AddComponent<Spawn>();
        // The spawn points lie right of the player, at x 8 to 14, and carrotspawn is 4 above the
        // origin.
        spawn.Cam = cam;
        (spawn.spawn1, spawn.spawn2, spawn.spawn3, spawn.spawn4, spawn.spawn5, spawn.spawn6, spawn.carrotspawn) = (Point("spawn1", 8, 1),
            Point("spawn2", 12, -4), Point("spawn3", 12, 0), Point("spawn4", 14, -4), Point("spawn5", 12, -4), Point("spawn6", 14, -4), Point("carrotspawn", 0, 4));
        (spawn.Snake, spawn.Snake2, spawn.worm, spawn.worm2) = (Prefabs["Snake"], Prefabs["Snake2"], Prefabs["worm"], Prefabs["worm2"]);
        (spawn.Bird, spawn.Bird2, spawn.Diver, spawn.carrot) = (Prefabs["Bird"], Prefabs["Bird2"], Prefabs["Diver"], Prefabs["carrot"]);
        spawn.wave = Make("WaveText", 0, 0).AddComponent<Text>();
    }

    static void Stops()
    {
        // Built first, so that its Start turns the player's script off before that script starts.
        CameraController stops = Make("CameraController", 0, 0).AddComponent<CameraController>();
        stops.Cam = MainCamera(0, -10);
        // Pos1 to Pos6 lie every 10 units along x at z -10, the main camera's own z.
        stops.Player = Lane().gameObject;
        (stops.Pos1, stops.Pos2, stops.Pos3, stops.Pos4, stops.Pos5, stops.Pos6) = (Make("Pos1", 10, 0, null, z: -10),
            Make("Pos2", 20, 0, null, z: -10), Make("Pos3", 30, 0, null, z: -10), Make("Pos4", 40, 0, null, z: -10),
            Make("Pos5", 50, 0, null, z: -10), Make("Pos6", 60, 0, null, z: -10));
        stops.spawn1 = Point("spawn1", 42, -4);
        (stops.Snake, stops.worm, stops.worm2, stops.Bird2, stops.carrot) = (Prefabs["Snake"], Prefabs["worm"], Prefabs["worm2"], Prefabs["Bird2"], Prefabs["carrot"]);
        GameObject tutorial = Make("Tutorial", 0, 0);
        tutorial.AddComponent<Text>().text = "Tutorial";
        FadingTextScript fade = tutorial.AddComponent<FadingTextScript>();
        (fade.fadeOutTime, fade.textScreenTime) = (1, 3);
    }

    static void TopDown()
    {
        // Euler(90, 0, 0) turns the camera's forward (0, 0, 1) into (0, -1, 0), so from y 15.5 it
        // looks straight down on the x–z plane. With orthographic off, it is a perspective camera
        // with the 60-degree field of view.
        GameObject cam = Make("Main Camera", 0, 15.5f, null, "MainCamera");
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        Camera camera = cam.AddComponent<Camera>();
        camera.orthographic = false;
        // Unlike the lane scenes, this scene uses the 3D Collider and Rigidbody. The player and
        // enemies stand at y 0.5 on the x–z plane.
        GameObject player = Make("Player", 0, 0.5f, null, "Player");
        player.AddComponent<Collider>().isTrigger = true;
        TopDownController controller = player.AddComponent<TopDownController>();
        controller.mainCamera = camera;
        controller.rotateme = Make("Turret", 0, 0, player.transform);
        // FirePoint lies 1 unit along the turret's local z, so it turns with the turret.
        controller.point = Make("FirePoint", 0, 0, controller.rotateme.transform, z: 1).transform;
        controller.bullet = Prefab(Make("bullet", 0, 0, null, "bullet"));
        controller.bullet.AddComponent<Rigidbody>();
        Collider shot = controller.bullet.AddComponent<Collider>();
        (shot.size, shot.isTrigger) = (new Vector3(0.3f, 0.3f, 0.3f), true);
        // Each pair gives an enemy's x and z, and y stays 0.5.
        foreach ((float x, float z) in new[] { (8f, 8f), (-9f, 5f), (6f, -9f) })
        {
            GameObject enemy = Make("Enemy", x, 0.5f, null, "Enemy", z);
            enemy.AddComponent<Collider>().isTrigger = true;
            // The NavMeshAgent is added to the same enemy and handed to its TopDownAI.
            enemy.AddComponent<TopDownAI>().agent = enemy.AddComponent<NavMeshAgent>();
        }
    }

    static GameObject MainCamera(float y, float z)
    {
        // Every lane scene gets a reticle with MouseController next to its camera, as the menu
        // does.
        GameObject cam = Make("Main Camera", 0, y, null, "MainCamera", z);
        cam.AddComponent<Camera>();
        Make("Reticle", 0, 0).AddComponent<MouseController>();
        return cam;
    }

    /// <summary>The ground, the player with its parts and weapons, and the enemies' prefabs.</summary>
    static Player Lane()
    {
        // The ground is 2000 wide and 2 high, centred at y -5.5, so its top is at y -4.5. That is
        // where the bottom of the 1 by 1 player box, centred at y -4, lies.
        Box(Make("Ground", 0, -5.5f), 2000, 2, false);
        GameObject turtle = Make("Player", 0, -4, null, "Player");
        turtle.layer = LayerMask.NameToLayer("Player");
        Box(turtle, 1, 1, true);
        Player player = turtle.AddComponent<Player>();
        player.source = turtle.AddComponent<AudioSource>();
        player.fire = new AudioClip { name = "fire" };
        Make("Turtle", 0, 0, turtle.transform, "Turtle");
        player.anim = Make("Body", 0, 0, turtle.transform).AddComponent<Animator>();
        GameObject gun = Make("Gun", 0, 0.3f, turtle.transform);
        gun.AddComponent<Gun>();
        player.point = Make("FirePoint", 0, 0.8f, gun.transform);
        player.objsheild = Make("Shield", 0, 0, turtle.transform, "sheild");
        Box(player.objsheild, 2.5f, 2.5f, true);
        player.anim2 = player.objsheild.AddComponent<Animator>();
        // The shield starts hidden. Its 2.5 by 2.5 trigger box covers more than the player's 1 by
        // 1.
        player.objsheild.SetActive(false);
        player.top = Make("top", 0, 6, turtle.transform).transform;
        // Both bars sit under one scene canvas. The second is named ShieldBar so the show command
        // can tell the two apart.
        GameObject canvas = Make("Canvas", 0, 0);
        (player.healthbar, player.sheildbar) = (Bar(canvas.transform, 100), Bar(canvas.transform, 100, "ShieldBar"));
        player.weapon = Make("WeaponText", 0, 0, canvas.transform).AddComponent<Text>();
        player.gameover = Make("GameOver", 0, 0, canvas.transform);
        player.gameover.SetActive(false);

        (player.bullet, player.bullet2) = (Bullet("bullet"), Bullet("bullet2"));
        // Each weapon object is taken out of the scene as soon as it is made, so every later Box,
        // Body or script lands on the prefab itself.
        player.homing = Prefab(Make("homing", 0, 0));
        Box(player.homing, 0.3f, 0.3f, true);
        player.homing.AddComponent<Homing>();
        player.wall = Prefab(Make("wall", 0, 0, null, "wall"));
        Box(player.wall, 1, 1, false);
        Body(player.wall, 1);
        // Set reaches the Wall's health field by name through reflection, whatever its access, and
        // gives the wall prefab 1000.
        Engine.Set(player.wall.AddComponent<Wall>(), "health", 1000);
        player.pear = Prefab(Make("pear", 0, 0));
        Box(player.pear, 0.5f, 0.5f, false);
        Body(player.pear, 1);
        player.pear.AddComponent<Pearscript>();
        player.carrot = Prefab(Make("carrot", 0, 0));
        Box(player.carrot, 0.5f, 0.5f, false);
        Body(player.carrot, 1);
        player.carrot.AddComponent<velocity>();

        // Every enemy walks or flies left, or turns toward the player, so their spawn points lie to its right.
        foreach ((string name, float speed) in new[] { ("Snake", -0.05f), ("Snake2", -0.07f) })
        {
            SnakeAI snake = Enemy(name, "snake").AddComponent<SnakeAI>();
            (snake.maxspeed, snake.AIhealthbar, snake.source) = (speed, Bar(snake.transform, 100), snake.gameObject.AddComponent<AudioSource>());
            (snake.clip, snake.MoleDeath) = (new AudioClip { name = "hiss" }, new AudioClip { name = "death" });
        }
        foreach ((string name, float speed) in new[] { ("worm", -0.05f), ("worm2", -0.04f) })
        {
            wormAI worm = Enemy(name, "worm").AddComponent<wormAI>();
            (worm.speed, worm.healthbar) = (speed, Bar(worm.transform, 100));
        }
        // One dropping prefab is shared by both bird prefabs as their poop. Its splat and poop
        // children join the prefab because Make finds the dropping already out of the scene.
        GameObject dropping = Prefab(Make("dropping", 0, 0));
        Box(dropping, 0.3f, 0.3f, true);
        Body(dropping, 1);
        PoopScript poop = dropping.AddComponent<PoopScript>();
        (poop.splat, poop.poop, poop.source) = (Make("splat", 0, 0, dropping.transform), Make("poop", 0, 0, dropping.transform), dropping.AddComponent<AudioSource>());
        poop.splat.SetActive(false);
        poop.Clip = new AudioClip { name = "splat" };
        foreach (string name in new[] { "Bird", "Bird2" })
        {
            BirdAI bird = Enemy(name, "bird").AddComponent<BirdAI>();
            (bird.poop, bird.speed, bird.AIhealthbar) = (dropping, -0.1f, Bar(bird.transform, 100));
        }
        BirdAI2 diver = Enemy("Diver", "diver").AddComponent<BirdAI2>();
        diver.AIhealthbar = Bar(diver.transform, 100);
        return player;
    }

    /// <summary>
    /// Bullet and bullet2 differ only in name. Both carry the "bullet" tag, a 0.2 trigger box,
    /// gravity scale 0 and both Bullet and Projectile.
    /// </summary>
    static GameObject Bullet(string name)
    {
        GameObject bullet = Prefab(Make(name, 0, 0, null, "bullet"));
        Box(bullet, 0.2f, 0.2f, true);
        Body(bullet, 0);
        bullet.AddComponent<Bullet>();
        bullet.AddComponent<Projectile>();
        return bullet;
    }

    /// <summary>
    /// Enemy prefabs get a 1 by 1 trigger box here but no Rigidbody2D.
    /// </summary>
    static GameObject Enemy(string name, string tag)
    {
        GameObject enemy = Prefab(Make(name, 0, 0, null, tag));
        Box(enemy, 1, 1, true);
        return enemy;
    }

    static GameObject Make(string name, float x, float y, Transform parent = null, string tag = "Untagged", float z = 0)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        // The position is set after the parent, so x, y and z are offsets from the parent when
        // there is one. With no parent they are world coordinates, and z defaults to the lane
        // plane at 0.
        o.transform.localPosition = new Vector3(x, y, z);
        // A child of a prefab is part of the prefab.
        return parent != null && !Engine.Objects.Contains(parent.gameObject) ? Engine.Prefab(o) : o;
    }

    static Transform Point(string name, float x, float y) => Make(name, x, y).transform;

    /// <summary>Keeps the object out of the scene, under its name for the spawn command.</summary>
    static GameObject Prefab(GameObject o) => Engine.Prefab(Prefabs[o.name] = o);

    /// <summary>
    /// A trigger of false is passed only for the ground, wall, pear and carrot, so only those get
    /// solid boxes.
    /// </summary>
    static void Box(GameObject o, float width, float height, bool trigger)
    {
        Collider2D box = o.AddComponent<Collider2D>();
        (box.size, box.isTrigger) = (new Vector2(width, height), trigger);
    }

    /// <summary>
    /// Gravity scale 0 is given to the bullets, the boss and its shot. The wall, pear, carrot and
    /// dropping get 1.
    /// </summary>
    static void Body(GameObject o, float gravity) => o.AddComponent<Rigidbody2D>().gravityScale = gravity;

    static Slider Bar(Transform owner, float max, string name = "HealthBar")
    {
        // The bar sits 0.8 above its owner's origin as a child, so it follows the owner. Under an
        // enemy prefab, it becomes part of that prefab.
        Slider bar = Make(name, 0, 0.8f, owner).AddComponent<Slider>();
        bar.maxValue = bar.value = max;
        return bar;
    }
}
