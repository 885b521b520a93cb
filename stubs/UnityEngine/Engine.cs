// Stand-in for the Unity engine (not rebuilt): the frame loop that the host runs. Each frame
// calls Start once on each live behaviour before its first Update, then Update, then the Invoke
// calls and coroutines that are due, advancing Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        private static readonly List<KeyValuePair<float, Action>> scheduled = new List<KeyValuePair<float, Action>>();
        private static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>
        /// Runs frames for the given seconds of game time, or until the game quits.
        /// </summary>
        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - FrameTime / 2f && !Application.hasQuit; t += FrameTime)
            {
                Engine.Frame();
            }
        }

        /// <summary>
        /// A new process: no objects, preferences, assets, timers or reports are left.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.scene.ToArray())
            {
                gameObject.DestroyTree();
            }
            Engine.scheduled.Clear();
            Engine.coroutines.Clear();
            PlayerPrefs.DeleteAll();
            Resources.assets.Clear();
            Social.reported.Clear();
            Time.time = 0f;
            Time.deltaTime = 0f;
            Screen.SetResolution(1280, 720, true);
            SceneManager.active = string.Empty;
            Application.hasQuit = false;
        }

        private static void Frame()
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            Input.BeginFrame();
            List<Component> live = Engine.LiveComponents();
            foreach (Component component in live)
            {
                if (Object.Alive(component) && !component.started && component is MonoBehaviour)
                {
                    component.started = true;
                    Engine.Call(component, "Start", new object[0]);
                }
            }
            foreach (Component component in live)
            {
                if (Object.Alive(component) && component.started)
                {
                    Engine.Call(component, "Update", new object[0]);
                }
                else if (Object.Alive(component) && !(component is MonoBehaviour))
                {
                    component.EngineUpdate();
                }
            }
            KeyValuePair<float, Action>[] due = Engine.scheduled.FindAll(delegate (KeyValuePair<float, Action> p) { return p.Key <= Time.time + 1E-04f; }).ToArray();
            foreach (KeyValuePair<float, Action> pair in due)
            {
                Engine.scheduled.Remove(pair);
                pair.Value();
            }
            foreach (IEnumerator routine in Engine.coroutines.ToArray())
            {
                WWW www = routine.Current as WWW;
                if ((www == null || www.isDone) && !routine.MoveNext())
                {
                    Engine.coroutines.Remove(routine);
                }
            }
            Input.EndFrame();
        }

        private static List<Component> LiveComponents()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject gameObject in GameObject.scene)
            {
                if (gameObject.activeSelf)
                {
                    foreach (Component component in gameObject.components)
                    {
                        if (!(component is Behaviour) || ((Behaviour)component).enabled)
                        {
                            list.Add(component);
                        }
                    }
                }
            }
            return list;
        }

        internal static void Awake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Engine.Call(component, "Awake", new object[0]);
            }
        }

        /// <summary>
        /// Calls a method of a behaviour by name, private ones too; false when it has none that
        /// takes these arguments.
        /// </summary>
        internal static bool Call(Component component, string methodName, object[] args)
        {
            if (!(component is MonoBehaviour) || !Object.Alive(component))
            {
                return false;
            }
            foreach (MethodInfo method in component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Name == methodName && method.GetParameters().Length == args.Length)
                {
                    method.Invoke(component, args);
                    return true;
                }
            }
            return false;
        }

        internal static void Schedule(float delay, Component owner, Action action)
        {
            Engine.scheduled.Add(new KeyValuePair<float, Action>(Time.time + delay, delegate
            {
                if (ReferenceEquals(owner, null) || Object.Alive(owner))
                {
                    action();
                }
            }));
        }

        /// <summary>
        /// Runs the routine to its first yield now; a yielded WWW holds it until the download is done.
        /// </summary>
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                Engine.coroutines.Add(routine);
            }
        }
    }
}
