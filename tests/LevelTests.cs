/*
 * Plays the Waves, Stops and TopDown scenes frame by frame through Engine and checks wave
 * spawning, the stop sequence, the tutorial fade, top-down movement and aiming, and enemy health.
 * Each test starts with Load, which releases every key and runs one frame, so held input does not
 * carry between tests. Private fields are read by name through Get, so renaming them in the
 * scripts breaks these tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class LevelTests
{
    /// <summary>
    /// Counts live enemies as objects carrying any of the four tags; enemies under any other tag
    /// are not counted.
    /// </summary>
    static int Enemies() => new[] { "snake", "worm", "bird", "diver" }.Sum(tag => GameObject.FindGameObjectsWithTag(tag).Length);

    [Fact]
    public void WavesSpawnUpToTheQuotaThenGrowItAfterAPause()
    {
        Load("Waves");
        Spawn spawn = Find("Spawn").GetComponent<Spawn>();
        Text label = Find("WaveText").GetComponent<Text>();
        // The first spawn is expected just after five seconds. The label stays at Wave: 0 until
        // numEnemies has reached its quota of 3 and one more second has passed.
        Assert.Contains("Spawn", Output(() => Engine.Run(5.1f)));
        Assert.Equal(1, Enemies());
        Assert.Equal("Wave: 0", label.text);
        Engine.Run(5);
        Assert.True(Count("carrot(Clone)") >= 1);
        Engine.Run(16.3f);
        Assert.Equal(3, Get<int>(spawn, "numEnemies"));
        Assert.Equal("Wave: 0", label.text);
        Engine.Run(1);
        Assert.Equal("Wave: 1", label.text);
        Assert.Equal(6, Get<int>(spawn, "count"));
    }

    [Fact]
    public void FromWaveThreeEachSpawnAddsTwoAndTheCameraPans()
    {
        Load("Waves");
        Spawn spawn = Find("Spawn").GetComponent<Spawn>();
        // Setting wavenum before any further frame starts the scene at wave three. The first spawn
        // then brings three enemies at once and pans the camera past x = -8.
        Engine.Set(spawn, "wavenum", 3);
        Engine.Run(5.1f);
        Assert.Equal(3, Get<int>(spawn, "numEnemies"));
        Assert.Equal(3, Enemies());
        Assert.True(Camera.main.transform.position.x < -8);
    }

    [Fact]
    public void StopsWaitForAKeyAndTheFirstFightEndsWhenNoSnakeIsLeft()
    {
        Load("Stops");
        CameraController stops = Find("CameraController").GetComponent<CameraController>();
        Player player = Find("Player").GetComponent<Player>();
        // The player starts disabled. The first two Space taps leave Day at 0, and each later tap
        // logs the next instruction.
        Assert.False(player.enabled);
        Tap(KeyCode.Space);
        Assert.Equal(0, stops.Day);
        Tap(KeyCode.Space);
        Assert.Equal(0, stops.Day);
        Assert.Contains("At Instruction 1", Output(() => Engine.Run(1)));
        Assert.Equal(new Vector3(10, -4, 0), player.transform.position);
        Tap(KeyCode.Space);
        Assert.Contains("At Instruction 2", Output(() => Engine.Run(1)));
        Tap(KeyCode.Space);
        Engine.Run(1);
        Assert.Equal(2, stops.Day);
        Assert.True(player.enabled);
        Assert.Equal(new Vector3(30, 0, -10), stops.Cam.transform.position);

        // Stops as soon as Day2 is set and gives up after 60 seconds, so a slow spawn fails on the
        // counter check instead of hanging.
        for (int second = 0; second < 60 && !Get<bool>(stops, "Day2"); second++)
        {
            Engine.Run(1);
        }
        Assert.Equal(9, Get<int>(stops, "enemy_counter"));
        Assert.Equal(2, stops.Day);
        // Removes every worm and all snakes but one. Day must stay 2 while that snake lives and
        // turn 3 a second after it is destroyed.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("worm").Concat(GameObject.FindGameObjectsWithTag("snake").Skip(1)))
        {
            Object.Destroy(enemy);
        }
        Engine.Run(1);
        Assert.Equal(2, stops.Day);
        Object.Destroy(GameObject.FindGameObjectWithTag("snake"));
        Engine.Run(1);
        Assert.Equal(3, stops.Day);
    }

    [Fact]
    public void TutorialTextFadesInHoldsAndFadesOut()
    {
        // Alpha is sampled at 0.5 s (about half), 2.5 s (nearly full) and 5.5 s (nearly gone).
        Assert.Contains("Tutorial", Output(() => Load("Stops")));
        Text text = Find("Tutorial").GetComponent<Text>();
        Assert.StartsWith("Use Right Click", text.text);
        Engine.Run(0.5f);
        Assert.InRange(text.color.a, 0.4f, 0.6f);
        Engine.Run(2);
        Assert.True(text.color.a > 0.95f);
        Engine.Run(3);
        Assert.True(text.color.a < 0.05f);
    }

    [Fact]
    public void TopDownMovesAimsFiresAndEnemiesCloseIn()
    {
        Load("TopDown");
        GameObject player = Find("Player");
        Engine.Press(KeyCode.D);
        Engine.Run(1);
        Engine.Release(KeyCode.D);
        // One second of D is expected to move the player 2 units along x, compared to one decimal
        // place.
        Assert.Equal(2, player.transform.position.x, 1);
        Engine.Run(1);
        Assert.True((player.transform.position + Vector3.up * 15 - Camera.main.transform.position).magnitude < 0.01f);

        // The ground point (x + 8, 0, 8), seen by the camera looking down from 15.5 above the player.
        Engine.MoveMouse(960 + 8 / 15.5f / (0.57735f * 16 / 9) * 960, 540 + 8 / 15.5f / 0.57735f * 540);
        Engine.Run(Frame);
        Vector3 facing = Find("Turret").transform.forward;
        // The aim point lies at 45 degrees between x and z, so the facing is (0.7071, 0, 0.7071).
        Assert.True((facing - new Vector3(0.7071f, 0, 0.7071f)).magnitude < 0.01f);
        Tap(KeyCode.Mouse0);
        Assert.Equal(facing * 25, Find("bullet(Clone)").GetComponent<Rigidbody>().velocity);

        Engine.Run(5);
        // Five seconds of contact cost three hits of 20, so health drops from 100 to 40.
        Assert.Equal(100 - 3 * 20, Get<int>(player.GetComponent<TopDownController>(), "health"));
    }

    [Fact]
    public void TopDownEnemySurvivesTenHitsAndDiesOnTheEleventh()
    {
        Load("TopDown");
        TopDownAI enemy = Find("Enemy").GetComponent<TopDownAI>();
        Engine.MoveMouse(960 + 8 / 15.5f / (0.57735f * 16 / 9) * 960, 540 + 8 / 15.5f / 0.57735f * 540);
        Engine.Run(Frame);
        // Each shot is a one-frame tap followed by two frames, so each bullet can land before the
        // next one is fired.
        for (int shot = 0; shot < 10; shot++)
        {
            Tap(KeyCode.Mouse0);
            Engine.Run(2 * Frame);
        }
        Engine.Run(0.5f);
        Assert.Equal(0, Get<int>(enemy, "health"));
        // A destroyed Unity object converts to false, so true here means the enemy still exists at
        // zero health.
        Assert.True(enemy);
        Tap(KeyCode.Mouse0);
        Engine.Run(0.3f);
        Assert.False(enemy);
    }
}
