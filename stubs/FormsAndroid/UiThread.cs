// Stand-in for Android's main looper as Xamarin.Forms uses it: one UI thread with a work queue, delayed work
// (timers) and a SynchronizationContext, so async continuations come back to it. The device counts its work to know
// when the app is idle.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class UiThread : SynchronizationContext
    {
        public static UiThread Main { get; } = new UiThread();

        readonly object gate = new object();
        readonly Queue<Action> queue = new Queue<Action>();
        readonly List<(TimeSpan Due, Action Action)> timers = new List<(TimeSpan, Action)>();
        readonly Stopwatch clock = Stopwatch.StartNew();
        readonly Thread thread;
        bool running, idle;
        int operations;

        UiThread()
        {
            thread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
            thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == thread;
        /// <summary>Raised on the UI thread when work on it throws, which would close the app on a phone.</summary>
        public event Action<Exception> Crashed;
        /// <summary>Raised on the UI thread when its queue has run empty.</summary>
        public event Action Idle;
        /// <summary>Work queued or running now.</summary>
        public int Pending { get { lock (gate) return queue.Count + (running ? 1 : 0); } }
        /// <summary>Async void methods started on this thread and not finished yet.</summary>
        public int Operations => Volatile.Read(ref operations);
        /// <summary>Counts every piece of work queued, to see whether anything new came.</summary>
        public long Posted { get; private set; }
        /// <summary>Time until the next timer is due, or null without timers.</summary>
        public TimeSpan? NextTimer
        {
            get
            {
                lock (gate)
                {
                    if (timers.Count == 0) return null;
                    var due = TimeSpan.MaxValue;
                    foreach (var timer in timers) if (timer.Due < due) due = timer.Due;
                    return due - clock.Elapsed;
                }
            }
        }

        public void Post(Action action)
        {
            lock (gate)
            {
                queue.Enqueue(action);
                Posted++;
                Monitor.PulseAll(gate);
            }
        }

        public void PostDelayed(TimeSpan delay, Action action)
        {
            lock (gate)
            {
                timers.Add((clock.Elapsed + delay, action));
                Posted++;
                Monitor.PulseAll(gate);
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));
        public override void OperationStarted() => Interlocked.Increment(ref operations);
        public override void OperationCompleted() => Interlocked.Decrement(ref operations);
        public override SynchronizationContext CreateCopy() => this;

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action next = null;
                lock (gate)
                {
                    running = false;
                    while (next == null)
                    {
                        var now = clock.Elapsed;
                        var wait = TimeSpan.FromMilliseconds(-1);
                        for (int i = 0; i < timers.Count; i++)
                        {
                            if (timers[i].Due <= now) { queue.Enqueue(timers[i].Action); timers.RemoveAt(i--); }
                            else if (wait < TimeSpan.Zero || timers[i].Due - now < wait) wait = timers[i].Due - now;
                        }
                        if (queue.Count > 0) { next = queue.Dequeue(); idle = true; }
                        else if (idle && Idle != null) { next = Idle; idle = false; }
                        else Monitor.Wait(gate, wait);
                    }
                    running = true;
                }
                try { next(); }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    if (Crashed != null) Crashed(e);
                    else Console.WriteLine($"! crash: {e.GetType().Name}: {e.Message}");
                }
            }
        }
    }
}
