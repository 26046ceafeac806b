// Stand-in for the Unity engine (not Unity's code): the player loop, coroutines, time and scene
// loading. Engine is the host's side, which the example and the tests drive: it registers a
// builder for each scene and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string activeScene = "", pendingScene;
        static int frame;

        /// <summary>The builder makes the scene's objects, as a scene file holds them.</summary>
        public static void Register(string scene, Action builder) => builders[scene] = builder;

        /// <summary>Drops the present scene's objects and builds the named one at once.</summary>
        public static void Load(string scene)
        {
            if (!builders.ContainsKey(scene))
                throw new ArgumentException("Scene '" + scene + "' is not registered");
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            pendingScene = null;
            activeScene = scene;
            builders[scene]();
        }

        /// <summary>One frame of the given length: Awake, OnEnable and Start of the scripts that became
        /// live, Update, the coroutines, LateUpdate, then a scene load asked for in the frame.</summary>
        public static void Step(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            bool woke;
            do
            {
                woke = false;
                foreach (MonoBehaviour b in behaviours.ToList())
                {
                    if (!b.awakened && b.gameObject.activeInHierarchy)
                    {
                        b.awakened = woke = true;
                        b.Call("Awake");
                        if (b.enabled)
                            b.Call("OnEnable");
                    }
                }
                foreach (MonoBehaviour b in Live().Where(b => !b.started))
                {
                    b.started = woke = true;
                    b.Call("Start");
                }
            } while (woke);
            foreach (MonoBehaviour b in Live().Where(b => b.started))
                b.Call("Update");
            foreach (Routine routine in routines.ToList())
                routine.Advance();
            routines.RemoveAll(r => r.done);
            foreach (MonoBehaviour b in Live().Where(b => b.started))
                b.Call("LateUpdate");
            if (pendingScene != null)
                Load(pendingScene);
        }

        /// <summary>Steps frames of the given length until the time has passed.</summary>
        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Round(seconds / step); i > 0; i--)
                Step(step);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return behaviours.ToList().Where(b => b.awakened && b.enabled && b.gameObject.activeInHierarchy);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body, born = frame };
            routines.Add(routine);
            routine.Resume();
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Routine routine in routines.Where(r => r.owner == owner))
                routine.done = true;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int born;
            public float wait;
            public bool done;

            /// <summary>WaitForSeconds counts scaled time from the frame after the one it began in.</summary>
            public void Advance()
            {
                if (done || born == frame)
                    return;
                wait -= Time.deltaTime;
                if (wait <= 1e-4f)
                    Resume();
            }

            public void Resume()
            {
                if (!body.MoveNext())
                    done = true;
                else
                    wait = body.Current is WaitForSeconds w ? w.seconds : 0;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the present frame.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
