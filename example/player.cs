/*
 * The start: does what Unity's player does on the phone. It loads `firstscene`, runs the frames
 * and takes the player's input from standard input, one line at a time; the commands of a line,
 * split by ';', come in the same frame. After each line one more frame runs and the screen is
 * printed. It ends when the game quits or the input ends.
 *   tap component.method   taps the button with that handler, e.g. tap main_ui_manager.play
 *   slide object value     moves a slider, e.g. slide music_slider -20
 *   swipe page             swipes the open shop to a page, 0 to 6
 *   escape                 presses the back key
 *   wait seconds           lets that many seconds of frames run
 *   hit object             makes the ball hit the named object
 *   show                   only prints the screen
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class player
{
    static void Main()
    {
        scenes.Register();
        Engine.Start("firstscene");
        Engine.Frame();
        show();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception error)
            {
                Console.WriteLine("cannot do \"" + line + "\": " + error.Message);
            }
            show();
        }
    }

    public static void Do(string line)
    {
        foreach (string command in line.Split(';'))
        {
            string[] words = command.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap":
                    string[] handler = rest.Split('.');
                    MonoBehaviour script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().Name == handler[0])
                        ?? throw new ArgumentException(handler[0] + " is not on the screen");
                    script.GetType().GetMethod(handler[1]).Invoke(script, System.Reflection.BindingFlags.DoNotWrapExceptions, null, null, null);
                    break;
                case "slide":
                    string[] slider = rest.Split(' ');
                    shown(slider[0]).GetComponent<Slider>().value = float.Parse(slider[1], CultureInfo.InvariantCulture);
                    break;
                case "swipe":
                    UnityEngine.Object.FindObjectOfType<ScrollSnapRect>()._currentPage = int.Parse(rest);
                    break;
                case "escape":
                    Engine.Press(KeyCode.Escape);
                    Engine.Frame();
                    break;
                case "wait":
                    for (int i = 1; i < Math.Round(double.Parse(rest, CultureInfo.InvariantCulture) / Engine.step); i++)
                    {
                        Engine.Frame();
                    }
                    break;
                case "hit":
                    Engine.Collide(GameObject.FindWithTag("ball"), shown(rest));
                    break;
                case "show":
                case "":
                    break;
                default:
                    throw new ArgumentException("no such command: " + words[0]);
            }
        }
        Engine.Frame();
    }

    static GameObject shown(string name)
    {
        return GameObject.Find(name) ?? throw new ArgumentException(name + " is not on the screen");
    }

    /// <summary>
    /// Each active object with its label's text or slider's value, the sounds that play and the
    /// time scale.
    /// </summary>
    static void show()
    {
        Console.WriteLine("== " + Engine.scene + ", time scale " + Time.timeScale);
        foreach (GameObject obj in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = obj.GetComponent<Text>();
            Slider slider = obj.GetComponent<Slider>();
            Console.WriteLine("   " + obj.name + (text != null ? ": " + text.text : slider != null ? ": " + slider.value : ""));
        }
        Console.WriteLine("   playing: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(a => a.isPlaying).Select(a => a.gameObject.name)));
    }
}
