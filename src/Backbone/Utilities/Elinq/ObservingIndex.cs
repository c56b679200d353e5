/*
 * Keeps a non-unique key-to-elements lookup in step with an ObservableList by handling its Added,
 * Removed and Cleared events, and stores each element itself as the value. Elements whose key is
 * null go to a separate collection, while all others sit in per-key lists inside the inherited
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    public class ObservingIndex<TKey, TValue> : IndexImplementation<TValue, TKey, TValue>
    {
        private readonly Func<TValue, TKey> _keyFunc;

        public ObservingIndex(ObservableList<TValue> values, Func<TValue, TKey> keyFunc) : base(values, keyFunc, v => v)
        {
            _keyFunc = keyFunc;
            values.Added += (sender, args) => AddElement(args.Element);
            values.Removed += (sender, args) => RemoveElement(args.Element);
            values.Cleared += (sender, args) => Clear();
        }

        private void RemoveElement(TValue element)
        {
            var key = _keyFunc(element);
            // For a value-type TKey this test is always false, since the boxed key is never null.
            if (ReferenceEquals(key, null))
            {
                _itemsWithNullKey.Remove(element);
                return;
            }
            List<TValue> existing;
            if (_dict.TryGetValue(key, out existing))
            {
                existing.Remove(element);
                // Empty buckets are dropped, so keys left behind by removal never map to an empty
                // list.
                if (existing.Count == 0)
                    _dict.Remove(key);
            }
        }

        private void AddElement(TValue element)
        {
            var key = _keyFunc(element);
            if (ReferenceEquals(key, null))
            {
                _itemsWithNullKey.Add(element);
                return;
            }         
            List<TValue> existing;
            if (!_dict.TryGetValue(key, out existing))
            {
                existing = new List<TValue>();
                _dict.Add(key, existing);
            }
            existing.Add(element);
        }

        private void Clear()
        {
            _itemsWithNullKey.Clear();
            _dict.Clear();
        }
    }
}
