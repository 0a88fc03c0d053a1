// Replacement for UniRx, written from this game's calls: operators handed on to System.Reactive; timers, EveryUpdate and coroutines on the engine's frame loop.
using System;
using System.Collections;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Rx.Where(source, predicate);
        }

        public static IObservable<T> Take<T>(this IObservable<T> source, int count)
        {
            return Rx.Take(source, count);
        }

        public static IObservable<T> DistinctUntilChanged<T>(this IObservable<T> source)
        {
            return Rx.DistinctUntilChanged(source);
        }

        public static IObservable<long> Interval(TimeSpan period)
        {
            return Rx.Create<long>(observer =>
            {
                double seconds = period.TotalSeconds;
                double elapsed = 0;
                long count = 0;
                return EngineLoop.OnFrame(() =>
                {
                    elapsed += Time.deltaTime;
                    if (elapsed + 1e-6 < seconds) return;
                    elapsed = seconds > 0 ? elapsed - seconds : 0;
                    observer.OnNext(count++);
                }, FramePhase.Streams);
            });
        }

        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Rx.Create<long>(observer =>
            {
                double seconds = dueTime.TotalSeconds;
                double elapsed = 0;
                IDisposable frame = null;
                frame = EngineLoop.OnFrame(() =>
                {
                    elapsed += Time.deltaTime;
                    if (elapsed + 1e-6 < seconds) return;
                    frame.Dispose();
                    observer.OnNext(0);
                    observer.OnCompleted();
                }, FramePhase.Streams);
                return frame;
            });
        }

        public static IObservable<long> EveryUpdate()
        {
            return Rx.Create<long>(observer =>
            {
                long count = 0;
                return EngineLoop.OnFrame(() => observer.OnNext(count++), FramePhase.Streams);
            });
        }

        /// <summary>
        /// publishEveryYield is ignored, so nothing is published per yield, unlike UniRx, which
        /// publishes a value on each yield when the flag is set.
        /// </summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine, bool publishEveryYield = false)
        {
            return Rx.Create<Unit>(observer => EngineLoop.StartCoroutine(coroutine(), () =>
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            }));
        }

        public static IObservable<T> FromCoroutine<T>(Func<IObserver<T>, CancellationToken, IEnumerator> coroutine)
        {
            // The token is a new empty struct, so the coroutine can never see a cancellation,
            // while UniRx hands it a token that is cancelled when the subscription is disposed.
            return Rx.Create<T>(observer => EngineLoop.StartCoroutine(coroutine(observer, new CancellationToken())));
        }

        public static IObservable<Unit> SelectMany<T>(this IObservable<T> source, Func<IEnumerator> selector)
        {
            return Rx.SelectMany(source, _ => FromCoroutine(selector));
        }
    }
}
