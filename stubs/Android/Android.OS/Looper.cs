// Stand-in for Android.OS.Looper, MessageQueue and Handler: the one UI thread of the stand-in device.
// Everything Android runs "on the main thread" (activity and fragment lifecycle, view events, posted actions,
// await continuations through its SynchronizationContext) runs here, one message at a time.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public sealed class MessageQueue : Java.Lang.Object
    {
        readonly List<(long Due, long Seq, Action Action)> _messages = new List<(long, long, Action)>();
        long _seq;
        bool _running;

        internal void Enqueue(Action action, long delayMillis)
        {
            lock (_messages)
            {
                _messages.Add((System.Environment.TickCount64 + Math.Max(0, delayMillis), _seq++, action));
                Monitor.PulseAll(_messages);
            }
        }

        internal void Remove(Action action)
        {
            lock (_messages) _messages.RemoveAll(m => m.Action == action);
        }

        /// <summary>True when no message is due now and none is running (delayed messages may still wait).</summary>
        public bool IsIdle
        {
            get { lock (_messages) return !_running && !_messages.Exists(m => m.Due <= System.Environment.TickCount64); }
        }

        /// <summary>Milliseconds until the next message is due (0 while one is due or running), -1 when none waits (stand-in: read by the device).</summary>
        public long NextDueIn
        {
            get { lock (_messages) return _running ? 0 : _messages.Count == 0 ? -1 : Math.Max(0, System.Linq.Enumerable.Min(_messages, m => m.Due) - System.Environment.TickCount64); }
        }

        internal Action Next()
        {
            lock (_messages)
            {
                _running = false;
                Monitor.PulseAll(_messages);
                while (true)
                {
                    int index = -1;
                    for (int i = 0; i < _messages.Count; i++)
                        if (index < 0 || (_messages[i].Due, _messages[i].Seq).CompareTo((_messages[index].Due, _messages[index].Seq)) < 0) index = i;
                    var wait = index < 0 ? Timeout.Infinite : _messages[index].Due - System.Environment.TickCount64;
                    if (index >= 0 && wait <= 0)
                    {
                        var action = _messages[index].Action;
                        _messages.RemoveAt(index);
                        _running = true;
                        return action;
                    }
                    Monitor.Wait(_messages, (int)Math.Min(wait, int.MaxValue));
                }
            }
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        static readonly Lazy<Looper> _main = new Lazy<Looper>(() => new Looper());

        Looper()
        {
            Queue = new MessageQueue();
            Thread = new Thread(Loop) { IsBackground = true, Name = "main" };
            Thread.Start();
        }

        public static Looper MainLooper => _main.Value;
        public static Looper MyLooper() => _main.IsValueCreated && Thread.CurrentThread == MainLooper.Thread ? MainLooper : null;
        public Thread Thread { get; }
        public MessageQueue Queue { get; }
        public bool IsCurrentThread => Thread.CurrentThread == Thread;

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new LooperSynchronizationContext(this));
            while (true)
            {
                var action = Queue.Next();
                try { action(); }
                catch (Exception e) { Android.Runtime.AndroidEnvironment.Raise(e); }
            }
        }

        /// <summary>Runs the action on this looper's thread: at once when called there, else posted and waited for.</summary>
        internal void Send(Action action)
        {
            if (IsCurrentThread) { action(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Queue.Enqueue(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } }, 0);
                done.Wait();
            }
            if (error != null) throw new AggregateException(error);
        }
    }

    sealed class LooperSynchronizationContext : SynchronizationContext
    {
        readonly Looper _looper;
        public LooperSynchronizationContext(Looper looper) { _looper = looper; }
        public override void Post(SendOrPostCallback d, object state) { _looper.Queue.Enqueue(() => d(state), 0); }
        public override void Send(SendOrPostCallback d, object state) { _looper.Send(() => d(state)); }
        public override SynchronizationContext CreateCopy() => this;
    }

    public class Handler : Java.Lang.Object
    {
        readonly Looper _looper;
        public Handler() : this(Looper.MyLooper() ?? Looper.MainLooper) { }
        public Handler(Looper looper) { _looper = looper; }
        public Looper Looper => _looper;
        public bool Post(Action action) => PostDelayed(action, 0);
        public bool Post(Java.Lang.IRunnable runnable) => PostDelayed(runnable.Run, 0);
        public bool PostDelayed(Action action, long delayMillis)
        {
            _looper.Queue.Enqueue(action, delayMillis);
            return true;
        }
    }
}
