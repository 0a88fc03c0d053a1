// Replacement for UniRx, written from this game's calls: CompositeDisposable and AddTo.
using System;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class CompositeDisposable : IDisposable
    {
        /// <summary>
        /// No lock guards this list, unlike UniRx's CompositeDisposable, which locks around it so
        /// that calls from several threads do not interleave.
        /// </summary>
        private readonly List<IDisposable> _disposables = new List<IDisposable>();
        private bool _disposed;

        public void Add(IDisposable item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (_disposed) item.Dispose();
            else _disposables.Add(item);
        }

        public void Clear()
        {
            var items = _disposables.ToArray();
            _disposables.Clear();
            foreach (var item in items)
            {
                item.Dispose();
            }
        }

        public void Dispose()
        {
            if (_disposed) return;
            _disposed = true;
            Clear();
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, CompositeDisposable container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }
}
