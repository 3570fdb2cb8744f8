// Stand-in for UniRx (not the real library): ReactiveProperty<T> (Subscribe fires at once with the
// current value, then on each distinct change), Observable.Timer/Interval on the engine's frame loop
// (EngineHost.FrameTick) in scaled time until disposed, Subscribe(Action<T>) and SubscribeToText.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    /// <summary>
    /// UniRx's ReactiveProperty also has SetValueAndForceNotify and Dispose; this stub has neither,
    /// so a value equal to the current one is never pushed to subscribers.
    /// </summary>
    public class ReactiveProperty<T> : IObservable<T>
    {
        T value;
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();

        public ReactiveProperty() : this(default(T)) { }
        public ReactiveProperty(T initialValue) { value = initialValue; }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value)) return;
                this.value = value;
                foreach (var o in observers.ToArray())
                    if (observers.Contains(o)) o.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            observers.Add(observer);
            observer.OnNext(value);
            return new Disposer(() => observers.Remove(observer));
        }

        public override string ToString() { return value == null ? "(null)" : value.ToString(); }
    }

    /// <summary>
    /// UniRx's Observable also has Timer and Interval overloads that take a scheduler; this stub
    /// has only these two.
    /// </summary>
    public static class Observable
    {
        /// <summary>One OnNext(0) after dueTime, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime) { return new TimerObservable(dueTime, null); }

        /// <summary>OnNext(0, 1, 2...) every period until disposed.</summary>
        public static IObservable<long> Interval(TimeSpan period) { return new TimerObservable(period, period); }
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        public static IDisposable SubscribeToText<T>(this IObservable<T> source, UnityEngine.UI.Text text)
        {
            return source.Subscribe(x => text.text = x.ToString());
        }
    }

    class Disposer : IDisposable
    {
        Action dispose;
        public Disposer(Action dispose) { this.dispose = dispose; }
        public void Dispose() { if (dispose != null) { dispose(); dispose = null; } }
    }

    class ActionObserver<T> : IObserver<T>
    {
        readonly Action<T> onNext;
        public ActionObserver(Action<T> onNext) { this.onNext = onNext; }
        public void OnNext(T value) { onNext(value); }
        public void OnError(Exception error) { throw error; }
        public void OnCompleted() { }
    }

    class TimerObservable : IObservable<long>
    {
        class Run { public IObserver<long> observer; public double left; public TimeSpan? period; public long count; public bool done; }

        static readonly List<Run> runs = new List<Run>();
        readonly TimeSpan due;
        readonly TimeSpan? period;

        public TimerObservable(TimeSpan due, TimeSpan? period) { this.due = due; this.period = period; }

        public IDisposable Subscribe(IObserver<long> observer)
        {
            EngineHost.FrameTick -= Tick;
            EngineHost.FrameTick += Tick;
            EngineHost.OnReset -= runs.Clear;
            EngineHost.OnReset += runs.Clear;
            var run = new Run { observer = observer, left = due.TotalSeconds, period = period };
            runs.Add(run);
            return new Disposer(() => { run.done = true; runs.Remove(run); });
        }

        static void Tick()
        {
            float dt = Time.deltaTime;
            foreach (var r in runs.ToArray())
            {
                if (r.done) continue;
                r.left -= dt;
                if (r.left > 1e-6) continue;
                // Each callback runs on the frame loop; a throwing one is logged, as Unity would.
                try { r.observer.OnNext(r.count++); }
                catch (Exception e) { Debug.LogError("UniRx timer: " + e); }
                if (r.period == null) { r.done = true; runs.Remove(r); r.observer.OnCompleted(); }
                else r.left += Math.Max(r.period.Value.TotalSeconds, 1e-3);
            }
        }
    }
}
