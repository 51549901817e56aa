/*
 * Stand-in of Unity's MonoBehaviour and of the player's frame loop, which Unity's API has no call
 * for. Time is game time: each Player.Frame() advances Time.time by a fixed step, with no wall clock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        private class Invocation
        {
            public string method;
            public float due;
            public float rate;
        }

        internal bool started;
        private readonly List<Invocation> invokes = new List<Invocation>();
        private readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            invokes.RemoveAll(i => i.method == methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return invokes.Exists(i => i.method == methodName);
        }

        /// <summary>Runs to the first yield at once; later steps come with the frames.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        internal void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.due > Time.time || !invokes.Contains(i))
                {
                    continue;
                }
                if (i.rate > 0)
                {
                    i.due += i.rate;
                }
                else
                {
                    invokes.Remove(i);
                }
                Call(i.method);
            }
        }

        internal void StepCoroutines()
        {
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                WWW www = routine.Current as WWW;
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                // Only WWW and WaitForSeconds hold a routine back. Any other yielded value, a
                // nested IEnumerator included, resumes it next frame, whereas Unity would wait for
                // a nested coroutine to finish.
                if ((www == null || www.isDone) && (wait == null || wait.due <= Time.time) && !routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
        }

        /// <summary>Calls a method without parameters by name, private ones of base classes too.</summary>
        internal void Call(string methodName)
        {
            for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(this, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }

    /// <summary>A coroutine that yields it goes on once the given game time has passed.</summary>
    public class WaitForSeconds
    {
        internal readonly float due;

        public WaitForSeconds(float seconds)
        {
            due = Time.time + seconds;
        }
    }

    public static class Player
    {
        public const float FrameTime = 0.02f;
        private static int frameCount;

        /// <summary>One frame: Start once on new behaviours, Update, due invokes, then coroutine steps.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.time = (float)(frameCount * (double)FrameTime);
            List<MonoBehaviour> all = new List<MonoBehaviour>();
            foreach (GameObject go in GameObject.All())
            {
                foreach (Component comp in go.components)
                {
                    if (comp is MonoBehaviour behaviour)
                    {
                        all.Add(behaviour);
                    }
                }
            }
            foreach (MonoBehaviour b in all)
            {
                // There is no Awake, OnEnable or enabled flag here, so every behaviour on an
                // active object gets Start once and then Update.
                if (!b.started && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (b.started && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.Call("Update");
                }
            }
            foreach (MonoBehaviour b in all)
            {
                if (!b.destroyed)
                {
                    b.RunInvokes();
                }
            }
            foreach (MonoBehaviour b in all)
            {
                // Coroutines of an inactive object pause here and resume on reactivation, whereas
                // Unity stops them when the object is deactivated.
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.StepCoroutines();
                }
            }
        }

        /// <summary>Runs frames until the given game time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int n = (int)Math.Ceiling(seconds / FrameTime - 0.001); n > 0; n--)
            {
                Frame();
            }
        }

        /// <summary>Empties the scene and sets the clock back to 0.</summary>
        public static void Reset()
        {
            foreach (GameObject root in GameObject.roots.ToArray())
            {
                Object.Destroy(root);
            }
            frameCount = 0;
            Time.time = 0f;
        }
    }
}
