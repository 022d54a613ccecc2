// Stand-in for the Unity player loop: the host's part, which a scene and the engine play in Unity.
// A test or the example creates GameObjects, adds the scripts and steps frames with Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Waiting
        {
            public Func<bool> ready;
            public Action run;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<Waiting> waiting = new List<Waiting>();
        static int frame;

        /// <summary>
        /// Runs one frame: Start once for each active, enabled behaviour that has not started, then
        /// Update for each, then scaled time moves on and the coroutines, Invokes and Destroys that
        /// are due run.
        /// </summary>
        public static void Step(float deltaTime)
        {
            frame++;
            keysDown = keysPressed;
            keysPressed = new HashSet<KeyCode>();
            foreach (Behaviour behaviour in Running().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (Behaviour behaviour in Running().Where(b => b.started))
            {
                if (behaviour.enabled && behaviour.gameObject.activeSelf)
                {
                    behaviour.Call("Update");
                }
            }
            Time.time += deltaTime * Time.timeScale;
            foreach (Waiting item in waiting.ToArray())
            {
                if (item.ready())
                {
                    waiting.Remove(item);
                    item.run();
                }
            }
            keysDown.Clear();
        }

        /// <summary>
        /// Makes Input.GetKeyDown true for this key during the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysPressed.Add(key);
        }

        /// <summary>
        /// Forgets every object, timer, key, saved pref, loaded ad and scene, and sets time back.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            waiting.Clear();
            keysDown.Clear();
            keysPressed.Clear();
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            MoPubManager.Reset();
            Application.loadedLevel = 0;
            Application.loadedLevelName = null;
        }

        internal static void After(float seconds, Action run)
        {
            float due = Time.time + seconds;
            waiting.Add(new Waiting { ready = () => Time.time >= due, run = run });
        }

        internal static void Resume(IEnumerator routine)
        {
            if (!routine.MoveNext())
            {
                return;
            }
            if (routine.Current is WaitForSeconds wait)
            {
                After(wait.seconds, () => Resume(routine));
            }
            else
            {
                int started = frame;
                waiting.Add(new Waiting { ready = () => frame > started, run = () => Resume(routine) });
            }
        }

        static Behaviour[] Running()
        {
            return objects.Where(obj => obj.activeSelf).SelectMany(obj => obj.Behaviours())
                .Where(behaviour => behaviour.enabled).ToArray();
        }
    }
}
