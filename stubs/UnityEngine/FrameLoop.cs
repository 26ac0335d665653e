// Stand-in for Unity's player loop: the host drives the frames, in Unity's order.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class FrameLoop
    {
        public const int FramesPerSecond = 100;
        const double Epsilon = 1e-6;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double until;
            public bool stopped;
        }

        internal class Repeat
        {
            public MonoBehaviour owner;
            public string methodName;
            public double next;
            public float rate;
        }

        static int frame;
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Repeat> repeats = new List<Repeat>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        internal static double Now => (double)frame / FramesPerSecond;

        // A new scene on a fresh machine: no scripts, time at 0, nothing saved
        public static void Reset()
        {
            frame = 0;
            scripts.Clear();
            repeats.Clear();
            routines.Clear();
            pressed.Clear();
            keysDown.Clear();
            PlayerPrefs.ints.Clear();
            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
        }

        // The key counts as GetKeyDown in the next frame only
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Frame()
        {
            frame++;
            keysDown = pressed;
            pressed = new HashSet<KeyCode>();
            foreach (var script in scripts.ToArray())
            {
                // Start and Update here check only activeSelf and ignore the script's enabled
                // field, whereas Unity calls neither on a disabled script.
                if (script.gameObject.activeSelf && !script.started)
                {
                    script.started = true;
                    script.Send("Start");
                }
            }
            foreach (var script in scripts.ToArray())
            {
                if (script.gameObject.activeSelf)
                {
                    script.Send("Update");
                }
            }
            foreach (var routine in routines.ToArray())
            {
                if (!routine.stopped && Now >= routine.until - Epsilon)
                {
                    Step(routine);
                }
            }
            foreach (var repeat in repeats)
            {
                if (Now >= repeat.next - Epsilon)
                {
                    repeat.next += repeat.rate;
                    repeat.owner.Send(repeat.methodName);
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (var routine in routines)
            {
                routine.stopped |= routine.owner == owner;
            }
            routines.RemoveAll(routine => routine.stopped);
        }

        // Runs the coroutine to its next yield; a WaitForSeconds sets when it goes on
        static void Step(Routine routine)
        {
            if (routine.steps.MoveNext() && !routine.stopped)
            {
                // Any other yielded value resumes on the next frame here. Unity instead resumes a
                // WaitForEndOfFrame late in the same frame and waits for a yielded coroutine to
                // finish.
                routine.until = Now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
            }
            else
            {
                routines.Remove(routine);
            }
        }
    }
}
