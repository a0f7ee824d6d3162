using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameTests
{
    /// <summary>
    /// Takes the object named Boss from Child, activates it and puts it at the given x, at y -3.5.
    /// </summary>
    static GameObject Boss(float x)
    {
        GameObject boss = Child(null, "Boss");
        boss.SetActive(true);
        boss.transform.position = new Vector3(x, -3.5f, 0);
        return boss;
    }

    [Fact]
    public void ShieldDrainsWhileHeldRegainsAndTakesDroppingsAndBossShots()
    {
        Player player = Lane();
        Engine.Press(KeyCode.Space);
        Engine.Run(10 * Frame);
        Assert.NotNull(Find("Shield"));
        // Holding Space for ten frames raises the shield and takes its value to 80.
        Assert.Equal(80, player.sheild);
        GameObject dropping = Spawn("dropping", 0, -2.5f);
        GameObject shot = Spawn("BossShot", 0, -4);
        // The dropping and the boss shot both land inside the shield within 0.2 seconds; they must
        // be gone while health is still 100.
        Engine.Run(0.2f);
        Assert.False(dropping);
        Assert.False(shot);
        Assert.Equal(100, player.health);
        Engine.Release(KeyCode.Space);
        Engine.Run(Frame);
        Assert.Null(Find("Shield"));
        int left = player.sheild;
        // Once the shield drops, the bar shows the value that is left.
        Assert.Equal(left, Find("ShieldBar").GetComponent<Slider>().value);
        // With the shield down, 1.7 seconds must give back exactly 10.
        Engine.Run(1.7f);
        Assert.Equal(left + 10, player.sheild);
    }

    [Fact]
    public void ShieldStopsAtItsFloor()
    {
        Player player = Lane();
        Engine.Press(KeyCode.Space);
        // A full second held empties the shield to 0, and at 0 the shield comes down even though
        // Space is still held.
        Engine.Run(1);
        Assert.Equal(0, player.sheild);
        Assert.Null(Find("Shield"));
    }

    [Fact]
    public void ThrownBlockIsSlammedDownAndHoldsASnakeUntilItGoes()
    {
        Lane();
        // Holding the right button for half a second and letting go throws the block upward. A tap
        // 0.3 seconds later slams it down at speed 25, and half a second after that it rests at y
        // -4.
        Aim(8, 2);
        Engine.Press(KeyCode.Mouse1);
        Engine.Run(0.5f);
        Engine.Release(KeyCode.Mouse1);
        Engine.Run(Frame);
        GameObject block = Find("wall(Clone)");
        Assert.True(block.GetComponent<Rigidbody2D>().velocity.y > 0);
        Engine.Run(0.3f);
        Tap(KeyCode.Mouse1);
        Assert.Equal(-25, block.GetComponent<Rigidbody2D>().velocity.y);
        Engine.Run(0.5f);
        Assert.Equal(-4, block.transform.position.y, 2);

        float x = block.transform.position.x;
        // A snake placed 3 to the right walks into the block. It stops 0.85 to 1 from the block's
        // x and wears the block's health down from 1000.
        SnakeAI snake = Spawn("Snake", x + 3, -4).GetComponent<SnakeAI>();
        Engine.Run(1.5f);
        Assert.True(snake.hitwall);
        Assert.InRange(snake.transform.position.x, x + 0.85f, x + 1);
        Assert.True(Get<int>(block.GetComponent<Wall>(), "health") < 1000);
        // Three more seconds and the block is gone, and within the next half second the snake
        // walks past the block's old x.
        Engine.Run(3);
        Assert.False(block);
        Engine.Run(0.5f);
        Assert.True(snake.transform.position.x < x);

        // A block that goes before it is slammed leaves the button free to throw the next one.
        Engine.Press(KeyCode.Mouse1);
        Engine.Run(0.3f);
        Engine.Release(KeyCode.Mouse1);
        // 5.1 seconds is long enough for the block to go without being slammed, so the counts of 0
        // and then 1 show that a new throw works.
        Engine.Run(5.1f);
        Assert.Equal(0, Count("wall(Clone)"));
        Engine.Press(KeyCode.Mouse1);
        Engine.Run(0.5f);
        Engine.Release(KeyCode.Mouse1);
        Engine.Run(Frame);
        Assert.Equal(1, Count("wall(Clone)"));
    }

    [Fact]
    public void DropFallsEveryTenSecondsAndAShotPearSpeedsThePistol()
    {
        Player player = Lane();
        // Ten seconds bring exactly one drop, either a pear or a carrot.
        Engine.Run(10);
        Assert.Equal(1, Count("pear(Clone)") + Count("carrot(Clone)"));
        GameObject pear = Spawn("pear", 4, -4);
        // Aiming at the pear and clicking once must destroy it and set the buff. Holding the
        // button for half a second then gives 8 to 12 bullets.
        Aim(4, -4.25f);
        Engine.Run(0.5f);
        Tap(KeyCode.Mouse0);
        Engine.Run(0.5f);
        Assert.False(pear);
        Assert.True(player.ASbuff);
        Engine.Press(KeyCode.Mouse0);
        Engine.Run(0.5f);
        Assert.InRange(Count("bullet(Clone)"), 8, 12);
    }

    [Fact]
    public void SnakeWalksToThePlayerBitesHissesAndDiesWithASound()
    {
        Player player = Lane();
        SnakeAI snake = Spawn("Snake", 4, -4).GetComponent<SnakeAI>();
        // After 1.5 seconds the snake has stopped in reach, at x 0.85 to 1. Each further second
        // costs the player 20 health, going from 100 to 80 to 60.
        Engine.Run(1.5f);
        Assert.InRange(snake.transform.position.x, 0.85f, 1);
        Assert.Equal(100, player.health);
        Engine.Run(1);
        Assert.Equal(80, player.health);
        Engine.Run(1);
        Assert.Equal(60, player.health);
        // The player walks on: the snake lets go and follows.
        player.transform.position = new Vector3(-6, -4, 0);
        Engine.Run(1.5f);
        Assert.Equal(60, player.health);
        Assert.True(snake.transform.position.x < 0);
        // A second snake at x 37.5 is expected to print its hiss within half a second.
        Spawn("Snake", 37.5f, -4);
        Assert.Contains("Sound: hiss", Output(() => Engine.Run(0.5f)));
        // At health 0 the death sound must print within 0.1 seconds, and 0.2 seconds later the
        // snake is gone.
        snake.health = 0;
        Assert.Contains("Sound: death", Output(() => Engine.Run(0.1f)));
        Engine.Run(0.2f);
        Assert.False(snake);
    }

    [Fact]
    public void WormTurnsToThePlayerCrawlsThereAndBites()
    {
        Player player = Lane();
        GameObject worm = Spawn("worm", 5, -2);
        // In 1.8 seconds the worm gets within 1.5 of the player and turns, so its rotation z is
        // off 0. Each bite then costs 15 a second.
        Engine.Run(1.8f);
        Assert.True((worm.transform.position - player.transform.position).magnitude < 1.5f);
        Assert.NotEqual(0, worm.transform.rotation.z, 2);
        Assert.Equal(100, player.health);
        Engine.Run(1);
        Assert.Equal(85, player.health);
        player.transform.position = new Vector3(-6, -4, 0);
        Engine.Run(1.5f);
        Assert.Equal(85, player.health);
        Assert.True(worm.transform.position.x < 0);
    }

    [Fact]
    public void BirdDriftsDropsOnceOverThePlayerAndGoesAfterTenSeconds()
    {
        Player player = Lane();
        GameObject bird = Spawn("Bird", 6, -1);
        // Spawned at y -1, the bird rises above 0 in the first 0.9 seconds and is below 1.5 by 1.8
        // seconds.
        Engine.Run(0.9f);
        Assert.True(bird.transform.position.y > 0);
        Engine.Run(0.9f);
        Assert.True(bird.transform.position.y < 1.5f);
        // Its single dropping hits within half a second for 30. Eight more seconds bring no second
        // hit, and by then the bird and its dropping are gone.
        Assert.Contains("Sound: splat", Output(() => Engine.Run(0.5f)));
        Assert.Equal(70, player.health);
        Assert.NotNull(Find("splat"));
        Engine.Run(8);
        Assert.Equal(70, player.health);
        Assert.False(bird);
        Assert.Null(Find("dropping(Clone)"));
    }

    [Fact]
    public void DiverFliesOnThenDivesAtThePlayer()
    {
        Player player = Lane();
        GameObject diver = Spawn("Diver", 3, 0);
        Engine.Run(0.9f);
        // For 0.9 seconds the diver flies straight along x, moving 0.1 a step for 54 steps from x
        // 3. A second later it has dived into the player, costing 20, and is gone.
        Assert.Equal(new Vector3(3 + 0.1f * 54, 0, 0), diver.transform.position);
        Engine.Run(1);
        Assert.False(diver);
        Assert.Equal(80, player.health);
    }

    [Fact]
    public void LockCostsADiver25()
    {
        Lane();
        BirdAI2 diver = Spawn("Diver", 3, 0).GetComponent<BirdAI2>();
        GameObject padlock = Spawn("lock", 4.5f, -2);
        // Runs frame by frame, for at most 120 frames, until the lock is gone; after that the
        // diver must have health 75.
        for (int frame = 0; frame < 120 && padlock; frame++)
        {
            Engine.Run(Frame);
        }
        Assert.False(padlock);
        Assert.Equal(75, diver.health);
    }

    [Fact]
    public void BossFiresThreeShotsCallsFiveBirdsThenCharges()
    {
        Lane();
        GameObject boss = Boss(40);
        // With the boss at x 40, 15.2 seconds give three shots and the next 10 seconds print five
        // howls. Health reads 1000 and then 1050 three seconds later, with no new shot in that
        // time.
        Engine.Run(15.2f);
        Assert.Equal(3, Count("BossShot(Clone)"));
        string log = Output(() => Engine.Run(10));
        Assert.Equal(5, log.Split("Sound: howl").Length - 1);
        Assert.Equal(1000, boss.GetComponent<BossAI>().health);
        Engine.Run(3);
        Assert.Equal(1050, boss.GetComponent<BossAI>().health);
        Assert.Equal(3, Count("BossShot(Clone)"));
    }

    [Fact]
    public void BulletsPushTheBossBackAndItsTouchCostsFifty()
    {
        Player player = Lane();
        GameObject boss = Boss(4);
        Engine.Run(Frame);
        Spawn("bullet", 4, -3.5f);
        // A bullet placed on the boss pushes it back at 1.5 on x within two frames. After 0.3
        // seconds the push has stopped, and later its touch takes the player from 100 to 50.
        Engine.Run(2 * Frame);
        Assert.Equal(1.5f, boss.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(0.3f);
        Assert.Equal(0, boss.GetComponent<Rigidbody2D>().velocity.x);
        Engine.Run(3);
        Assert.Equal(50, player.health);
    }

    [Fact]
    public void BossAtZeroRetreatsAndTheWinSceneLoadsFourSecondsLater()
    {
        Lane();
        GameObject boss = Boss(20);
        Engine.Run(Frame);
        // At health 0 the boss moves to larger x. Level 1 is still loaded at 3.9 seconds, and
        // level 2 has loaded by 4.1.
        boss.GetComponent<BossAI>().health = 0;
        Engine.Run(3.9f);
        Assert.True(boss.transform.position.x > 20);
        Assert.Equal(1, Application.loadedLevel);
        Engine.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void GameOverStopsTheWeaponsAndSpaceReloads()
    {
        Player player = Lane();
        player.health = 0;
        // Once health is 0, GameOver shows and a left click fires nothing. Space then destroys
        // this player and puts in a new one with 100 health, and GameOver is gone.
        Engine.Run(Frame);
        Assert.NotNull(Find("GameOver"));
        Aim(8, 4);
        Tap(KeyCode.Mouse0);
        Assert.Equal(0, Count("bullet(Clone)"));
        Tap(KeyCode.Space);
        Assert.False(player);
        Assert.Equal(100, Find("Player").GetComponent<Player>().health);
        Assert.Null(Find("GameOver"));
    }

    [Fact]
    public void MissileStartsAtThePlayerAndFliesItsDirection()
    {
        Lane();
        GameObject missile = Spawn("missile", 10, 10);
        // Wherever it is spawned, the missile is at (1, -4, 0) after ten frames.
        Engine.Run(10 * Frame);
        Assert.Equal(new Vector3(1, -4, 0), missile.transform.position);
    }

    [Fact]
    public void StageRunWalksTheDaysAndWakesTheBoss()
    {
        Load("Game");
        Panel panel = Find("Panel").GetComponent<Panel>();
        Transform player = Find("Player").transform;
        // Just under ten seconds in, day 1 is on, the player stands at the panel's point a, and
        // the camera's x is near 10.
        Engine.Run(9.9f);
        Assert.Equal(1, panel.day);
        Assert.Equal(panel.a.position, player.position);
        Assert.Equal(10, Camera.main.transform.position.x, 1);
        var counts = new System.Collections.Generic.Dictionary<int, int>();
        // Runs one second at a time, for at most 200 seconds, until the panel has counted 20. Each
        // day's entry keeps the last count seen that day, and every enemy with these four tags is
        // destroyed each second.
        for (int second = 0; second < 200 && panel.count < 20; second++)
        {
            Engine.Run(1);
            counts[panel.day] = panel.count;
            foreach (GameObject enemy in new[] { "snake", "worm", "bird", "diver" }.SelectMany(GameObject.FindGameObjectsWithTag))
            {
                Object.Destroy(enemy);
            }
        }
        // The counts run on across the days: 8 by day 3, 16 by day 4 and 20 by day 5. Then the
        // player is at point e, the Boss exists and the camera's z is near -10.
        Assert.Equal(8, counts[3]);
        Assert.Equal(16, counts[4]);
        Assert.Equal(20, counts[5]);
        Assert.Equal(panel.e.position, player.position);
        Assert.NotNull(Find("Boss"));
        Assert.Equal(-10, Camera.main.transform.position.z, 1);
    }
}
