/*
 * Each test is a new run of the program: empty saved data in a folder of its own, the scenes as
 * the start builds them, `firstscene` loaded, and the start's own commands to drive it. What the
 * game and the stand-ins print is kept to be read.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class game
{
    public readonly string data = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// saved runs on the empty saved data before the program starts.
    /// </summary>
    public game(bool offline = false, Action saved = null)
    {
        Environment.SetEnvironmentVariable("GAME_DATA", data);
        Environment.SetEnvironmentVariable("GAME_OFFLINE", offline ? "1" : null);
        Console.SetOut(output);
        saved?.Invoke();
        launch();
    }

    /// <summary>
    /// The program started anew on the same saved data.
    /// </summary>
    public void launch()
    {
        typeof(main_ui_manager).GetField("splash", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
        scenes.Register();
        Engine.Start("firstscene");
        Engine.Frame();
    }

    public game Do(params string[] lines)
    {
        foreach (string line in lines)
        {
            player.Do(line);
        }
        return this;
    }

    public int printed(string text) => output.ToString().Split(text).Length - 1;
    public bool shown(string name) => GameObject.Find(name) != null;
    public int count(string name) => Engine.objects.Count(o => o.activeInHierarchy && o.name.StartsWith(name));
    public string label(string name) => GameObject.Find(name).GetComponent<Text>().text;
    public bool playing(string name) => GameObject.Find(name).GetComponent<AudioSource>().isPlaying;
}
