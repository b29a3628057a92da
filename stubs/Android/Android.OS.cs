// Stand-in for Mono.Android's Android.OS: bundles, the SDK level that the host sets, and the main
// looper that the host runs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Android.Host;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public void PutString(string key, string value) => Values[key] = value;

        public override string ToString() => "{" + string.Join(", ", Values.Select(v => v.Key + "=" + v.Value)) + "}";
    }

    public enum BuildVersionCodes
    {
        Kitkat = 19,
        O = 26,
        S = 31
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => DeviceHost.SdkInt;
        }
    }

    public interface IBinder
    {
    }

    public class PowerManager : Java.Lang.Object
    {
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        public Handler(Looper looper) => this.looper = looper;

        /// <summary>
        /// Always reports success, where Android gives false once the looper is quitting. This
        /// looper has no way to quit.
        /// </summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            looper.Post(action, delayMillis);
            return true;
        }

        public void RemoveCallbacks(Action action) => looper.Remove(action);
    }

    /// <summary>
    /// The main thread's message queue. The host runs it on its own thread for a given time;
    /// awaited calls inside a posted action come back to it through its SynchronizationContext.
    /// </summary>
    public sealed class Looper : Java.Lang.Object
    {
        public static Looper MainLooper { get; } = new Looper();

        readonly List<(long Due, Action Action)> queue = new List<(long, Action)>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly LooperContext context;
        int operations;

        Looper() => context = new LooperContext(this);

        internal bool IsCurrent => SynchronizationContext.Current == context;

        internal void Post(Action action, long delayMillis)
        {
            lock (queue)
            {
                long due = clock.ElapsedMilliseconds + Math.Max(0, delayMillis);
                queue.Insert(queue.FindLastIndex(m => m.Due <= due) + 1, (due, action));
                Monitor.PulseAll(queue);
            }
        }

        internal void Remove(Action action)
        {
            lock (queue)
            {
                queue.RemoveAll(m => m.Action == action);
            }
        }

        /// <summary>
        /// Nothing is due now and no async action posted here is still waiting for its call.
        /// </summary>
        internal bool IsIdle
        {
            get
            {
                lock (queue)
                {
                    return Volatile.Read(ref operations) == 0 && (queue.Count == 0 || queue[0].Due > clock.ElapsedMilliseconds);
                }
            }
        }

        internal void Run(TimeSpan time, Func<bool> until = null)
        {
            long end = clock.ElapsedMilliseconds + (long)time.TotalMilliseconds;
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                while (until == null || !until())
                {
                    Action next = null;
                    lock (queue)
                    {
                        long now = clock.ElapsedMilliseconds;
                        if (queue.Count > 0 && queue[0].Due <= now)
                        {
                            next = queue[0].Action;
                            queue.RemoveAt(0);
                        }
                        else if (now >= end)
                        {
                            return;
                        }
                        else
                        {
                            Monitor.Wait(queue, (int)(Math.Min(end, queue.Count > 0 ? queue[0].Due : end) - now));
                        }
                    }
                    next?.Invoke();
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        sealed class LooperContext : SynchronizationContext
        {
            readonly Looper looper;

            public LooperContext(Looper looper) => this.looper = looper;

            public override void Post(SendOrPostCallback callback, object state) => looper.Post(() => callback(state), 0);

            public override void OperationStarted() => Interlocked.Increment(ref looper.operations);

            public override void OperationCompleted() => Interlocked.Decrement(ref looper.operations);
        }
    }
}
