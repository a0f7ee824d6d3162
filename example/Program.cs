// The start: registers the scenes, loads the one asked for (Menu by default), then reads one command a
// line from standard input and runs the frames between them, doing the engine's part for the scripts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register();
SceneManager.LoadScene(args.Length > 0 ? args[0] : "Menu");
Engine.Run(0);
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (word.FirstOrDefault())
        {
            case null:
                continue;
            case "press":
                Engine.Press(Enum.Parse<KeyCode>(word[1], true));
                break;
            case "release":
                Engine.Release(Enum.Parse<KeyCode>(word[1], true));
                break;
            case "mouse":
                Engine.MoveMouse(Number(word[1]), Number(word[2]));
                break;
            case "click":
                // As the menu's UI buttons do: Play, Options, Return and Exit call MenuController.
                MenuController menu = Engine.Objects.Select(o => o.GetComponent<MenuController>()).First(m => m);
                typeof(MenuController).GetMethod(word[1] + "Button").Invoke(menu, null);
                break;
            case "spawn":
                UnityEngine.Object.Instantiate(Scenes.Prefabs[word[1]], new Vector3(Number(word[2]), Number(word[3]), 0), Quaternion.identity);
                break;
            case "wait":
                Engine.Run(Number(word[1]));
                continue;
            case "show":
                Show();
                continue;
            default:
                Console.WriteLine("unknown command: " + line);
                continue;
        }
        Engine.Run(Time.deltaTime);
    }
    catch (Exception e)
    {
        Console.WriteLine($"cannot run '{line}': {(e.InnerException ?? e).Message}");
    }
}

static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

static void Show()
{
    foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
    {
        Slider slider = o.GetComponent<Slider>();
        Text text = o.GetComponent<Text>();
        string shown = slider ? $" slider {slider.value}/{slider.maxValue}" : text ? $" text \"{text.text}\"" : "";
        Console.WriteLine($"{o.name} [{o.tag}] {o.transform.position}{shown}");
    }
}
