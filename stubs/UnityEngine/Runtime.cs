// Stand-in for the Unity engine, which cannot run here: time, input, randomness, logging and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    // Frames are 1/60 s of game time.
    public static class Time
    {
        public static float deltaTime
        {
            // Fixed at one sixtieth of a second in this stub, unlike Unity, where deltaTime is the
            // measured length of each frame.
            get { return 1f / 60f; }
        }

        public static float time
        {
            get { return Host.frame / 60f; }
        }
    }

    public enum KeyCode
    {
        None, Return, Escape, Space, KeypadEnter, UpArrow, DownArrow, LeftArrow, RightArrow, Insert, Delete,
        A, D, E, Q, S, W, Alpha1, Alpha2, LeftControl, RightControl
    }

    // Keys, buttons and axes are set by the host; "down" and "up" hold only in the frame of the change.
    public static class Input
    {
        internal static readonly Switches<KeyCode> keys = new Switches<KeyCode>();
        internal static readonly Switches<string> buttons = new Switches<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) { return keys.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keys.up.Contains(key); }
        public static bool GetButton(string name) { return buttons.held.Contains(name); }
        public static bool GetButtonDown(string name) { return buttons.down.Contains(name); }
        public static bool GetButtonUp(string name) { return buttons.up.Contains(name); }

        public static float GetAxis(string name)
        {
            float value;
            return axes.TryGetValue(name, out value) ? value : 0f;
        }
    }

    internal sealed class Switches<T>
    {
        internal readonly HashSet<T> wanted = new HashSet<T>();
        internal readonly HashSet<T> held = new HashSet<T>();
        internal readonly HashSet<T> down = new HashSet<T>();
        internal readonly HashSet<T> up = new HashSet<T>();

        internal void Advance()
        {
            down.Clear();
            up.Clear();
            down.UnionWith(wanted);
            down.ExceptWith(held);
            up.UnionWith(held);
            up.ExceptWith(wanted);
            held.Clear();
            held.UnionWith(wanted);
        }

        internal void Clear()
        {
            wanted.Clear();
            Advance();
        }
    }

    public static class Random
    {
        /// <summary>
        /// Seeded with 0 from the start in this stub, so runs repeat unless InitState is called,
        /// unlike Unity, which picks a random seed at startup.
        /// </summary>
        internal static System.Random generator = new System.Random(0);

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        /// <summary>
        /// Draws nothing in this stub, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f)
        {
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

    // Runs nested enumerators to their end first; waits a frame on anything else.
    public sealed class Coroutine
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int frame;
        float resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            stack.Push(routine);
        }

        internal bool Ready
        {
            get { return Host.frame > frame && Time.time >= resumeAt - 1e-4f; }
        }

        internal void Step()
        {
            while (stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext())
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                var wait = top.Current as WaitForSeconds;
                frame = Host.frame;
                resumeAt = wait == null ? 0f : Time.time + wait.seconds;
                return;
            }
            done = true;
        }
    }
}
