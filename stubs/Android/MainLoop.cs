// The main thread's message queue and timers (Android's Looper): whoever pumps it is the main thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.OS
{
    internal sealed class MainLoop : SynchronizationContext
    {
        internal static readonly MainLoop Instance = new MainLoop();
        internal Thread Thread;
        internal Action<System.Exception> Crashed;
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<(DateTime Due, TimeSpan Every, Func<bool> Tick)> timers = new List<(DateTime, TimeSpan, Func<bool>)>();
        int operations;

        internal bool Busy => Volatile.Read(ref operations) > 0;

        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => Interlocked.Increment(ref operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);
        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (Thread.CurrentThread == Thread)
            {
                d(state);
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Enqueue(() => { try { d(state); } finally { done.Set(); } });
                done.Wait();
            }
        }

        // A new app process: no work left from the last one (`all`), or at least no handler counted as still running.
        internal void Reset(bool all)
        {
            lock (queue)
            {
                operations = 0;
                if (all)
                {
                    queue.Clear();
                    timers.Clear();
                }
            }
        }

        internal void Enqueue(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queue);
            }
        }

        internal void StartTimer(TimeSpan interval, Func<bool> tick)
        {
            lock (queue)
            {
                timers.Add((DateTime.UtcNow + interval, interval, tick));
                Monitor.PulseAll(queue);
            }
        }

        // Runs one queued action or one due timer, waiting for one until `until`; true when a queued action ran.
        internal bool RunOne(DateTime until)
        {
            Action action;
            bool queued = false;
            lock (queue)
            {
                while (true)
                {
                    var now = DateTime.UtcNow;
                    if (queue.Count > 0)
                    {
                        action = queue.Dequeue();
                        queued = true;
                        break;
                    }
                    int i = timers.FindIndex(t => t.Due <= now);
                    if (i >= 0)
                    {
                        var timer = timers[i];
                        timers.RemoveAt(i);
                        action = () =>
                        {
                            if (timer.Tick())
                                lock (queue) timers.Add((DateTime.UtcNow + timer.Every, timer.Every, timer.Tick));
                        };
                        break;
                    }
                    if (now >= until)
                        return false;
                    var next = timers.Count == 0 ? until : timers.Min(t => t.Due) < until ? timers.Min(t => t.Due) : until;
                    Monitor.Wait(queue, next - now > TimeSpan.Zero ? next - now : TimeSpan.FromMilliseconds(1));
                }
            }
            Run(action);
            return queued;
        }

        internal void Run(Action action)
        {
            Thread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            try
            {
                action();
            }
            catch (System.Exception e)
            {
                (Crashed ?? (x => Console.Error.WriteLine(x)))(e);
            }
        }
    }
}
