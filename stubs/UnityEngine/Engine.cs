// Stand-in for the Unity engine: the frame loop, coroutines and scene loading, run by the host.
// Written from the calls that src/ makes; it is not the engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The engine's part for the host: it empties the scene and runs frames.
    /// </summary>
    public static class Engine
    {
        private class Coroutine
        {
            public IEnumerator routine;
            public float resumeAt;
        }

        private static readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Game time in seconds.
        /// </summary>
        public static float time { get; private set; }

        public static void Reset()
        {
            GameObject.all.Clear();
            coroutines.Clear();
            time = 0;
            SceneManagement.SceneManager.loadedScene = null;
        }

        /// <summary>
        /// Advances the clock, runs Start once for each behaviour of an active object before its first
        /// Update, then Update, then resumes every coroutine whose wait is over.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            time += seconds;
            List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.all) {
                if (go.activeInHierarchy) {
                    foreach (Component component in go.components) {
                        if (component is MonoBehaviour behaviour) {
                            behaviours.Add(behaviour);
                        }
                    }
                }
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                if (!behaviour.started) {
                    behaviour.started = true;
                    GameObject.Send(behaviour, "Start", null);
                }
            }
            foreach (MonoBehaviour behaviour in behaviours) {
                GameObject.Send(behaviour, "Update", null);
            }
            foreach (Coroutine coroutine in coroutines.ToArray()) {
                if (time >= coroutine.resumeAt) {
                    Step(coroutine);
                }
            }
        }

        internal static void StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
        }

        private static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext()) {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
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
    /// <summary>
    /// Records the scene that was loaded, for the host to read.
    /// </summary>
    public static class SceneManager
    {
        public static string loadedScene { get; internal set; }

        public static void LoadScene(string sceneName) => loadedScene = sceneName;
    }
}
