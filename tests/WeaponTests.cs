/*
 * Checks shooting in the Game scene as Lane leaves it, with Panel removed so the player stays put:
 * aim direction, shot speed, weapon keys, fire rate, homing flight, damage per enemy type and
 * bullet lifetime. Bullets are counted by clone name.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class WeaponTests
{
    [Fact]
    public void GunArmTurnsToTheMouseAndShotsFlyThere()
    {
        Lane();
        Aim(4, 0);
        Engine.Run(Frame);
        Transform gun = Find("Gun").transform;
        Vector3 toMouse = new Vector3(4, 0, 0) - gun.position;
        toMouse.Normalize();
        Assert.True((gun.up - toMouse).magnitude < 0.01f);
        Tap(KeyCode.Mouse0);
        Vector3 flight = Find("bullet(Clone)").GetComponent<Rigidbody2D>().velocity;
        // Velocity over 25 must equal the unit vector from the gun to the aim point, so shots fly
        // at 25 units per second.
        Assert.True((flight / 25 - toMouse).magnitude < 0.01f);
    }

    [Fact]
    public void KeysChooseTheWeaponAndEachFires()
    {
        Lane();
        Text label = Find("WeaponText").GetComponent<Text>();
        Aim(8, 4);
        Tap(KeyCode.Mouse0);
        Assert.Equal(1, Count("bullet(Clone)"));
        Assert.Equal("Weapon: 0", label.text);

        Tap(KeyCode.Alpha2);
        Engine.Run(0.25f);
        Engine.Press(KeyCode.Mouse0);
        Engine.Run(0.5f);
        Engine.Release(KeyCode.Mouse0);
        Assert.InRange(Count("bullet2(Clone)"), 7, 11);
        Assert.Equal("Weapon: 1", label.text);

        Engine.Run(1);
        BirdAI bird = Spawn("Bird", 6, 0).GetComponent<BirdAI>();
        Tap(KeyCode.Alpha3);
        Tap(KeyCode.Mouse0);
        Engine.Run(1);
        Assert.Equal("Weapon: 2", label.text);
        // The homing shot, fired without aiming, must reach the bird at (6, 0) within a second.
        Assert.Equal(25, bird.health);
    }

    [Fact]
    public void PistolNeedsAFreshClickAtMostEveryFifthOfASecond()
    {
        Lane();
        Aim(8, 4);
        Tap(KeyCode.Mouse0);
        // The second tap falls one frame after the first, inside the cooldown. After 0.25 s,
        // holding the button fires only once, because a held press is not a new click.
        Tap(KeyCode.Mouse0);
        Assert.Equal(1, Count("bullet(Clone)"));
        Engine.Run(0.25f);
        Engine.Press(KeyCode.Mouse0);
        Engine.Run(0.5f);
        Assert.Equal(2, Count("bullet(Clone)"));
    }

    [Fact]
    public void HomingShotWithNoBirdFliesStraightUp()
    {
        Lane();
        Tap(KeyCode.Alpha3);
        Tap(KeyCode.Mouse0);
        Vector3 start = Find("homing(Clone)").transform.position;
        Engine.Run(0.5f);
        Vector3 now = Find("homing(Clone)").transform.position;
        Assert.Equal(start.x, now.x, 3);
        // Without a bird, x stays the same and y rises by 30 * 0.05 = 1.5 in half a second.
        Assert.Equal(start.y + 30 * 0.05f, now.y, 3);
    }

    [Theory]
    [InlineData("Snake", typeof(SnakeAI), 90)]
    [InlineData("worm", typeof(wormAI), 90)]
    [InlineData("Bird", typeof(BirdAI), 85)]
    [InlineData("Diver", typeof(BirdAI2), 80)]
    [InlineData("Boss", typeof(BossAI), 990)]
    public void BulletsHurtWhatTheyHitByTagAndVanish(string enemy, System.Type script, int health)
    {
        Lane();
        // Boss is a root object that may start inactive, so it is fetched with Child and switched
        // on. Health after one bullet is read from both the script and its HealthBar slider.
        GameObject target = enemy == "Boss" ? Child(null, "Boss") : Spawn(enemy, 5, -2);
        target.SetActive(true);
        Spawn("bullet", target.transform.position.x, target.transform.position.y);
        Engine.Run(2 * Frame);
        object ai = typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(script).Invoke(target, null);
        Assert.Equal(health, Get<int>(ai, "health"));
        Assert.Equal(health, Child(target, "HealthBar").GetComponent<Slider>().value);
        Assert.Equal(0, Count("bullet(Clone)"));
    }

    [Fact]
    public void MissedBulletGoesAfterFiveSecondsAndAnEnemyAtZeroDies()
    {
        Lane();
        Aim(0, 5);
        Tap(KeyCode.Mouse0);
        Engine.Run(4.9f);
        Assert.Equal(1, Count("bullet(Clone)"));
        Engine.Run(0.2f);
        Assert.Equal(0, Count("bullet(Clone)"));
        GameObject worm = Spawn("worm", 5, -4);
        worm.GetComponent<wormAI>().health = 0;
        Engine.Run(2 * Frame);
        Assert.False(worm);
    }
}
