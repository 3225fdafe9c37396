// Stand-in for the Unity engine: only the members that the scripts in src/ call, written from
// those scripts, and the host's side that runs them. Not the engine's code: no renderer, no
// sound, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: the build's scene list, the current scene's objects, the held keys and
    /// the frames.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static string scene;
        /// <summary>
        /// Set by Application.Quit: the game stops after that frame.
        /// </summary>
        public static bool quit;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public double resumeAt;
        }

        internal static readonly List<Routine> routines = new List<Routine>();
        private static List<(string name, Action build)> scenes;
        private static string pending;
        private static double now;
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        /// <summary>
        /// Sets the build's scene list and loads its first scene.
        /// </summary>
        public static void Start(params (string name, Action build)[] buildScenes)
        {
            scenes = buildScenes.ToList();
            now = 0;
            quit = false;
            held.Clear();
            Load(buildScenes[0].name);
        }

        internal static void Request(string name)
        {
            if (!scenes.Exists(s => s.name == name))
            {
                throw new ArgumentException("Scene '" + name + "' is not in the build's scene list");
            }
            pending = name;
        }

        private static void Load(string name)
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            scene = name;
            pending = null;
            scenes.Find(s => s.name == name).build();
        }

        internal static void Step(Routine r)
        {
            if (r.routine.MoveNext())
            {
                r.resumeAt = now + (r.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            }
            else
            {
                routines.Remove(r);
            }
        }

        private static IEnumerable<T> All<T>(GameObject o) => o.components.OfType<T>().ToList();

        /// <summary>
        /// One frame: Start for the behaviours of objects that were active when it began and have
        /// not started, Update, coroutines, rigidbodies, triggers, then the destroyed objects go
        /// and a requested scene loads.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time = (float)now;
            List<GameObject> active = objects.FindAll(o => o.activeSelf);
            foreach (GameObject o in active)
            {
                foreach (MonoBehaviour b in All<MonoBehaviour>(o).Where(b => o.live && !b.started))
                {
                    b.started = true;
                    b.Send("Start");
                }
            }
            foreach (GameObject o in active)
            {
                foreach (MonoBehaviour b in All<MonoBehaviour>(o).Where(b => o.live && b.started))
                {
                    b.Send("Update");
                }
            }
            // Float frame times add up a little short of a wait's end, hence the margin.
            foreach (Routine r in routines.ToList().Where(r => routines.Contains(r) && r.owner.gameObject.live && now + 1e-4 >= r.resumeAt))
            {
                Step(r);
            }
            foreach (GameObject o in objects.FindAll(o => o.live))
            {
                foreach (Rigidbody body in All<Rigidbody>(o))
                {
                    o.transform.position += body.velocity * deltaTime;
                }
            }
            Triggers();
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            if (pending != null)
            {
                Load(pending);
            }
            now += deltaTime;
        }

        /// <summary>
        /// Two active colliders that begin to overlap send OnTriggerEnter to every behaviour of
        /// each, with the other's collider, once until they part.
        /// </summary>
        private static void Triggers()
        {
            HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
            List<Collider> colliders = objects.FindAll(o => o.live).SelectMany(All<Collider>).ToList();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.gameObject.live || !b.gameObject.live || Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
                    {
                        continue;
                    }
                    touching.Add((a, b));
                    if (contacts.Contains((a, b)))
                    {
                        continue;
                    }
                    foreach (MonoBehaviour m in All<MonoBehaviour>(a.gameObject))
                    {
                        m.Send("OnTriggerEnter", b);
                    }
                    foreach (MonoBehaviour m in All<MonoBehaviour>(b.gameObject))
                    {
                        m.Send("OnTriggerEnter", a);
                    }
                }
            }
            contacts = touching;
        }
    }

    public enum KeyCode { A, D, S, W }

    public static class Input
    {
        /// <summary>
        /// True for the keys that the host holds down.
        /// </summary>
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime, time;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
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
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Loads the scene of that name from the build's scene list at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.Request(sceneName);
        }
    }
}
