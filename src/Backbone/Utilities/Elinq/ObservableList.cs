/*
 * Wraps a List<T> and raises Added or Removed with the element, or Cleared, for each change. Each
 * event fires only after the inner list has changed, so a handler that enumerates the list already
 * sees the new state.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// A list that tells its observers (indexes) about every element added or removed and about a clear.
    /// </summary>
    public class ObservableList<T> : IEnumerable<T>
    {
        private readonly List<T> _items = new List<T>();

        public event EventHandler<ObservableListEventArgs<T>> Added;
        public event EventHandler<ObservableListEventArgs<T>> Removed;
        public event EventHandler Cleared;

        public int Count { get { return _items.Count; } }

        public void Add(T element)
        {
            _items.Add(element);
            if (Added != null) Added(this, new ObservableListEventArgs<T>(element));
        }

        public bool Remove(T element)
        {
            // Only the first equal element is removed. When none is found, the method returns
            // false and no Removed event fires.
            if (!_items.Remove(element))
                return false;
            if (Removed != null) Removed(this, new ObservableListEventArgs<T>(element));
            return true;
        }

        public void Clear()
        {
            _items.Clear();
            // Cleared carries no elements, so an observer learns only that all of them are gone.
            if (Cleared != null) Cleared(this, EventArgs.Empty);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
