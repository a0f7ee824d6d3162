using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes as the start builds them, through the stand-in's input and frames.</summary>
static class Play
{
    public const float Frame = 1f / 60;

    static Play() => Scenes.Register();

    public static void Load(string scene)
    {
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
        {
            Engine.Release(key);
        }
        SceneManager.LoadScene(scene);
        Engine.Run(Frame);
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    /// <summary>A child of the object, or with no object an object of the scene, active or not.</summary>
    public static GameObject Child(GameObject parent, string name) => (parent == null ? Engine.Objects.Where(o => o.transform.parent == null)
        : parent.transform.Cast<Transform>().Select(t => t.gameObject)).First(o => o.name == name);

    public static int Count(string name) => Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);

    public static GameObject Spawn(string prefab, float x, float y) =>
        UnityEngine.Object.Instantiate(Scenes.Prefabs[prefab], new Vector3(x, y, 0), Quaternion.identity);

    public static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

    /// <summary>A key or button pressed for one frame.</summary>
    public static void Tap(KeyCode key)
    {
        Engine.Press(key);
        Engine.Run(Frame);
        Engine.Release(key);
    }

    /// <summary>Moves the mouse onto a world point, through the orthographic main camera.</summary>
    public static void Aim(float x, float y)
    {
        Vector3 cam = Camera.main.transform.position;
        Engine.MoveMouse(((x - cam.x) / (5 * 16f / 9) + 1) * 960, ((y - cam.y) / 5 + 1) * 540);
    }

    /// <summary>What the run printed: Debug.Log lines, sounds and script errors.</summary>
    public static string Output(Action run)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            run();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>The Game scene without the stage run, so the player stays where it is.</summary>
    public static Player Lane()
    {
        Load("Game");
        UnityEngine.Object.Destroy(Find("Panel"));
        Engine.Run(Frame);
        return Find("Player").GetComponent<Player>();
    }
}
