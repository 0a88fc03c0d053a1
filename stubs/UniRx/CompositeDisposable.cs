// Replacement for UniRx, written from this game's calls: CompositeDisposable and AddTo.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public sealed class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        private readonly List<IDisposable> _disposables = new List<IDisposable>();

        public bool IsDisposed { get; private set; }

        public int Count
        {
            get { return _disposables.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Add(IDisposable item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (IsDisposed) item.Dispose();
            else _disposables.Add(item);
        }

        public bool Remove(IDisposable item)
        {
            if (!_disposables.Remove(item)) return false;
            item.Dispose();
            return true;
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
            if (IsDisposed) return;
            IsDisposed = true;
            Clear();
        }

        public bool Contains(IDisposable item)
        {
            return _disposables.Contains(item);
        }

        public void CopyTo(IDisposable[] array, int arrayIndex)
        {
            _disposables.CopyTo(array, arrayIndex);
        }

        public IEnumerator<IDisposable> GetEnumerator()
        {
            return ((IEnumerable<IDisposable>)_disposables.ToArray()).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
    }
}
