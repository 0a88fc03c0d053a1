// Replacement for uFrame, written from this game's calls: the event aggregator behind OnEvent and Publish.
using System;
using System.Collections.Generic;
using System.Linq;
using uFrame.MVVM;

namespace uFrame.Kernel
{
    public interface IEventAggregator
    {
        IObservable<TEvent> GetEvent<TEvent>();
        void Publish<TEvent>(TEvent evt);
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, IEventStream> _streams = new Dictionary<Type, IEventStream>();

        public IObservable<TEvent> GetEvent<TEvent>()
        {
            if (!_streams.TryGetValue(typeof(TEvent), out var stream))
            {
                stream = new EventStream<TEvent>();
                _streams.Add(typeof(TEvent), stream);
            }
            return (EventStream<TEvent>)stream;
        }

        public void Publish<TEvent>(TEvent evt)
        {
            if (evt == null) return;
            var type = evt.GetType();
            foreach (var pair in _streams.ToArray())
            {
                if (pair.Key.IsAssignableFrom(type)) pair.Value.Push(evt);
            }
        }

        private interface IEventStream
        {
            void Push(object evt);
        }

        private sealed class EventStream<TEvent> : IEventStream, IObservable<TEvent>
        {
            private readonly Observers<TEvent> _observers = new Observers<TEvent>();

            public void Push(object evt)
            {
                _observers.OnNext((TEvent)evt);
            }

            public IDisposable Subscribe(IObserver<TEvent> observer)
            {
                return _observers.Add(observer);
            }
        }
    }

    public class KernelLoadedEvent
    {
    }
}
