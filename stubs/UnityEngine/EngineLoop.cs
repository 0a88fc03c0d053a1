// Stand-in for UnityEngine: the stand-in's own frame loop (Start, Update, coroutines, frame callbacks, OnGUI, end-of-frame destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum FramePhase
    {
        Streams,
        Tweens
    }

    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;

        internal static bool InStep;
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<MonoBehaviour> PendingStarts = new List<MonoBehaviour>();
        private static readonly List<Routine> Routines = new List<Routine>();
        private static readonly List<Callback> StreamCallbacks = new List<Callback>();
        private static readonly List<Callback> TweenCallbacks = new List<Callback>();
        private static readonly List<Object> PendingDestroys = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();

        private static int FrameCount;

        public static IReadOnlyList<GameObject> RootObjects
        {
            get { return Roots.ToArray(); }
        }

        /// <summary>
        /// A frame here sends Start, Update and OnGUI but never FixedUpdate or LateUpdate, and
        /// calls OnGUI once per behaviour, whereas Unity also sends FixedUpdate and LateUpdate and
        /// calls OnGUI several times a frame, once per GUI event.
        /// </summary>
        public static void Step()
        {
            InStep = true;
            try
            {
                Input.BeginFrame();
                RunStarts();
                RunUpdates();
                RunRoutines(false);
                RunCallbacks(StreamCallbacks);
                RunCallbacks(TweenCallbacks);
                foreach (var behaviour in Behaviours.ToArray())
                {
                    if (!behaviour.IsDestroyed && behaviour.Live && behaviour.Started) SendMessage(behaviour, "OnGUI");
                }
                RunRoutines(true);
                RunDestroys();
            }
            finally
            {
                InStep = false;
                Input.EndFrame();
                Time.Now += Time.deltaTime;
                FrameCount++;
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        public static void RunSeconds(float seconds)
        {
            Run((int)Math.Ceiling(seconds / (double)FrameTime - 1e-4));
        }

        public static IDisposable StartCoroutine(IEnumerator routine, Action onDone = null)
        {
            return Start(routine, null, onDone);
        }

        public static IDisposable OnFrame(Action callback, FramePhase phase)
        {
            var entry = new Callback(callback);
            (phase == FramePhase.Streams ? StreamCallbacks : TweenCallbacks).Add(entry);
            return entry;
        }

        public static void Reset(string dataPath)
        {
            foreach (var root in Roots.ToArray())
            {
                root.DestroyNow();
            }
            Roots.Clear();
            Behaviours.Clear();
            PendingStarts.Clear();
            foreach (var routine in Routines) routine.Done = true;
            Routines.Clear();
            foreach (var callback in StreamCallbacks) callback.Disposed = true;
            foreach (var callback in TweenCallbacks) callback.Disposed = true;
            StreamCallbacks.Clear();
            TweenCallbacks.Clear();
            PendingDestroys.Clear();
            Time.timeScale = 1f;
            Time.Now = 0;
            FrameCount = 0;
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = dataPath;
            PlayerPrefs.Load();
            Input.Clear();
        }

        internal static Routine Start(IEnumerator routine, MonoBehaviour owner, Action onDone)
        {
            var entry = new Routine(routine, owner, onDone);
            if (routine == null) return entry;
            Routines.Add(entry);
            entry.Advance();
            return entry;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var routine in Routines)
            {
                if (ReferenceEquals(routine.Owner, owner)) routine.Done = true;
            }
        }

        internal static void AddRoot(GameObject gameObject)
        {
            if (!Roots.Contains(gameObject)) Roots.Add(gameObject);
        }

        internal static void RemoveRoot(GameObject gameObject)
        {
            Roots.Remove(gameObject);
        }

        internal static void MoveRoot(GameObject gameObject, int index)
        {
            Roots.Remove(gameObject);
            Roots.Insert(index, gameObject);
        }

        internal static void Remember(MonoBehaviour behaviour)
        {
            Behaviours.Add(behaviour);
        }

        internal static void Forget(MonoBehaviour behaviour)
        {
            PendingStarts.Remove(behaviour);
        }

        internal static void QueueStart(MonoBehaviour behaviour)
        {
            PendingStarts.Add(behaviour);
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            PendingDestroys.Add(obj);
        }

        internal static object SendMessage(MonoBehaviour behaviour, string message)
        {
            var method = FindMessage(behaviour.GetType(), message);
            if (method == null) return null;
            try
            {
                return method.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }

        private static MethodInfo FindMessage(Type type, string message)
        {
            if (Messages.TryGetValue((type, message), out var found)) return found;
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null) break;
            }
            Messages[(type, message)] = found;
            return found;
        }

        private static void RunStarts()
        {
            foreach (var behaviour in PendingStarts.ToArray())
            {
                if (behaviour.IsDestroyed)
                {
                    PendingStarts.Remove(behaviour);
                    continue;
                }
                if (!behaviour.Live || behaviour.Started) continue;
                PendingStarts.Remove(behaviour);
                behaviour.Started = true;
                behaviour.StartQueued = false;
                if (SendMessage(behaviour, "Start") is IEnumerator routine) Start(routine, behaviour, null);
            }
        }

        private static void RunUpdates()
        {
            bool purge = false;
            foreach (var behaviour in Behaviours.ToArray())
            {
                if (behaviour.IsDestroyed)
                {
                    purge = true;
                    continue;
                }
                if (behaviour.Live && behaviour.Started) SendMessage(behaviour, "Update");
            }
            if (purge) Behaviours.RemoveAll(b => b.IsDestroyed);
        }

        private static void RunRoutines(bool endOfFrame)
        {
            foreach (var routine in Routines.ToArray())
            {
                if (routine.Done) continue;
                if (routine.Owner != null && routine.Owner.IsDestroyed)
                {
                    routine.Done = true;
                    continue;
                }
                if (endOfFrame)
                {
                    if (!routine.EndOfFrame) continue;
                    routine.EndOfFrame = false;
                    routine.Advance();
                    continue;
                }
                if (routine.EndOfFrame || routine.StepFrame == FrameCount) continue;
                if (Time.Now + 1e-6 < routine.ResumeAt) continue;
                routine.Advance();
            }
            Routines.RemoveAll(r => r.Done);
        }

        private static void RunCallbacks(List<Callback> callbacks)
        {
            foreach (var callback in callbacks.ToArray())
            {
                if (callback.Disposed) continue;
                try
                {
                    callback.Action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            callbacks.RemoveAll(c => c.Disposed);
        }

        /// <summary>
        /// Queued destroys run last, after the frame callbacks, OnGUI and end-of-frame coroutines,
        /// so an object destroyed during Update still takes part in them this frame, whereas Unity
        /// carries out Destroy after the Update loop and before rendering.
        /// </summary>
        private static void RunDestroys()
        {
            while (PendingDestroys.Count > 0)
            {
                var batch = PendingDestroys.ToArray();
                PendingDestroys.Clear();
                foreach (var obj in batch)
                {
                    if (!obj.IsDestroyed) obj.DestroyNow();
                }
            }
        }

        private sealed class Callback : IDisposable
        {
            public readonly Action Action;
            public bool Disposed;

            public Callback(Action action)
            {
                Action = action;
            }

            public void Dispose()
            {
                Disposed = true;
            }
        }

        internal sealed class Routine : IDisposable
        {
            private readonly IEnumerator _body;
            public readonly MonoBehaviour Owner;
            private readonly Action _onDone;
            public bool Done;
            public bool EndOfFrame;
            public double ResumeAt;
            public int StepFrame = -1;

            public Routine(IEnumerator body, MonoBehaviour owner, Action onDone)
            {
                _body = body;
                Owner = owner;
                _onDone = onDone;
            }

            public void Dispose()
            {
                Done = true;
            }

            public void Advance()
            {
                StepFrame = InStep ? FrameCount : -1;
                ResumeAt = 0;
                if (Done) return;
                bool moved;
                try
                {
                    moved = _body.MoveNext();
                }
                catch (Exception e)
                {
                    Done = true;
                    Debug.LogException(e);
                    return;
                }
                if (Done) return;
                if (!moved)
                {
                    Done = true;
                    if (_onDone != null)
                    {
                        try
                        {
                            _onDone();
                        }
                        catch (Exception e)
                        {
                            Debug.LogException(e);
                        }
                    }
                    return;
                }
                // Only WaitForSeconds and WaitForEndOfFrame are understood; any other yielded
                // value, a nested IEnumerator included, just makes the routine resume on the next
                // frame, whereas Unity runs a yielded IEnumerator to its end before resuming.
                if (_body.Current is WaitForSeconds wait) ResumeAt = Time.Now + wait.Seconds;
                else if (_body.Current is WaitForEndOfFrame) EndOfFrame = true;
            }
        }
    }
}
