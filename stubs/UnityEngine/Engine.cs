/*
 * Stand-in for the Unity engine's player loop, which can't run here: scenes, frames, coroutines,
 * game time, the back key and collisions. Engine is the stand-in's own class: the start registers
 * the scenes with it and drives the frames, the keys and the collisions through it, as Unity's
 * player does on the phone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// One frame's game time at a time scale of 1: 64 frames a second.
        /// </summary>
        public const float step = 1f / 64;

        /// <summary>
        /// The loaded scene's objects, in the order they were made.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene { get; private set; }
        public static bool quit;

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static string next;
        static bool building;
        static int frame;
        static double time;

        class Routine
        {
            public IEnumerator steps;
            public int frame;
            public double until;
        }

        /// <summary>
        /// build makes the scene's objects, as the scene file holds them.
        /// </summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// A new run: nothing loaded, time at 0 and running, and the first scene loads on the next frame.
        /// </summary>
        public static void Start(string firstScene)
        {
            objects.Clear();
            routines.Clear();
            pressed.Clear();
            quit = false;
            time = 0;
            Time.timeScale = 1f;
            Load(firstScene);
        }

        /// <summary>
        /// GetKeyDown answers true for the key during the next frame.
        /// </summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// An object that belongs to no scene, as a prefab in the project's assets.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        /// <summary>
        /// The physics' part: the two objects touch, and each one's scripts hear of the other,
        /// unless one of them is a trigger.
        /// </summary>
        public static void Collide(GameObject first, GameObject second)
        {
            if (first.GetComponent<BoxCollider>()?.isTrigger == true || second.GetComponent<BoxCollider>()?.isTrigger == true)
            {
                return;
            }
            foreach (MonoBehaviour script in first.GetComponents<MonoBehaviour>())
            {
                script.Send("OnCollisionEnter", new Collision(second));
            }
            foreach (MonoBehaviour script in second.GetComponents<MonoBehaviour>())
            {
                script.Send("OnCollisionEnter", new Collision(first));
            }
        }

        public static void Frame()
        {
            frame++;
            if (next != null)
            {
                objects.Clear();
                routines.Clear();
                scene = next;
                next = null;
                building = true;
                scenes[scene]();
                building = false;
                Awaken();
            }
            time += Time.deltaTime;
            down = pressed;
            pressed = new HashSet<KeyCode>();

            MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.gameObject.activeInHierarchy))
            {
                script.Send("Update");
            }
            Resume(false);
            foreach (AudioSource source in Object.FindObjectsOfType<AudioSource>())
            {
                source.Advance(step);
            }
            Resume(true);
            down.Clear();
        }

        internal static void Load(string name)
        {
            next = name;
        }

        internal static bool IsDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>
        /// Wakes the components of every active object of the scene that have not woken yet; a
        /// scene is built whole first.
        /// </summary>
        internal static void Awaken()
        {
            for (int i = 0; !building && i < objects.Count; i++)
            {
                foreach (Component component in objects[i].components.ToList())
                {
                    if (!component.awoken && objects[i].activeInHierarchy)
                    {
                        component.awoken = true;
                        component.Wake();
                    }
                }
            }
        }

        internal static void Run(IEnumerator steps)
        {
            Routine routine = new Routine { steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        /// <summary>
        /// After the scripts' Update: routines that waited a frame or their seconds; at the end of
        /// the frame: those that wait for it.
        /// </summary>
        static void Resume(bool endOfFrame)
        {
            foreach (Routine routine in routines.ToList())
            {
                object wait = routine.steps.Current;
                if (wait is WaitForEndOfFrame ? endOfFrame : !endOfFrame && (wait is WaitForSeconds ? time >= routine.until : routine.frame < frame))
                {
                    Step(routine);
                }
            }
        }

        static void Step(Routine routine)
        {
            routine.frame = frame;
            if (!routine.steps.MoveNext())
            {
                routines.Remove(routine);
            }
            else if (routine.steps.Current is WaitForSeconds wait)
            {
                routine.until = time + wait.seconds;
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.step * timeScale;
    }

    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.IsDown(key);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame { }

    public class Collision
    {
        public GameObject gameObject { get; }

        internal Collision(GameObject other)
        {
            gameObject = other;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene swaps at the start of the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Load(sceneName);
        }
    }
}
