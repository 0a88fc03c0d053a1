// Replacement for UniRx, written from this game's calls: Subscribe and UpdateAsObservable.
using System;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(new Observer<T>(null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new Observer<T>(onNext));
        }

        public static IObservable<Unit> UpdateAsObservable(this Behaviour component)
        {
            return Rx.Create<Unit>(observer =>
            {
                IDisposable frame = null;
                frame = EngineLoop.OnFrame(() =>
                {
                    if (component == null)
                    {
                        frame.Dispose();
                        observer.OnCompleted();
                        return;
                    }
                    if (component.isActiveAndEnabled) observer.OnNext(Unit.Default);
                }, FramePhase.Streams);
                return frame;
            });
        }

        private sealed class Observer<T> : IObserver<T>
        {
            private readonly Action<T> _onNext;

            public Observer(Action<T> onNext)
            {
                _onNext = onNext;
            }

            public void OnNext(T value)
            {
                if (_onNext != null) _onNext(value);
            }

            public void OnError(Exception error)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }

            public void OnCompleted()
            {
            }
        }
    }
}
