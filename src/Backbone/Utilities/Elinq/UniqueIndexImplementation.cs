/*
 * Builds a lookup from a key to exactly one value at construction, and every item goes through
 * AddElement. Non-null keys go into a Dictionary, whose Add throws ArgumentException on a repeated
 * key. Find and the indexer throw KeyNotFoundException on a miss, while Contains reports a miss as
 * false. All three route through TryGetValue.
 */
using System;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// Index from a key to the one value of the item with that key; the null key has a slot of its own.
    /// </summary>
    public class UniqueIndexImplementation<TListItem, TKey, TValue> : IUniqueIndex<TKey, TValue>
    {
        protected readonly Dictionary<TKey, TValue> _dict = new Dictionary<TKey, TValue>();
        /// <summary>
        /// A list holding at most one value serves as the null-key slot. This keeps "no item with a
        /// null key" apart from "a null-key item whose value is default".
        /// </summary>
        protected readonly List<TValue> _itemWithNullKey = new List<TValue>();

        public UniqueIndexImplementation(IEnumerable<TListItem> items, Func<TListItem, TKey> keyFunc, Func<TListItem, TValue> valueSelector)
        {
            foreach (var item in items)
                AddElement(keyFunc(item), valueSelector(item));
        }

        protected void AddElement(TKey key, TValue value)
        {
            if (ReferenceEquals(key, null))
            {
                // Unlike a repeated non-null key, a second null-key item replaces the first
                // instead of throwing. For example, keys null, null keep the later value.
                _itemWithNullKey.Clear();
                _itemWithNullKey.Add(value);
            }
            else
                _dict.Add(key, value);
        }

        public TValue Find(TKey key)
        {
            TValue value;
            if (!TryGetValue(key, out value))
                throw new KeyNotFoundException();
            return value;
        }

        public TValue this[TKey key] { get { return Find(key); } }

        public bool Contains(TKey key)
        {
            TValue value;
            return TryGetValue(key, out value);
        }

        public bool TryGetValue(TKey key, out TValue item)
        {
            if (!ReferenceEquals(key, null))
                return _dict.TryGetValue(key, out item);
            // On a miss for the null key, item is still set to default(TValue), as an out
            // parameter requires.
            item = _itemWithNullKey.Count > 0 ? _itemWithNullKey[0] : default(TValue);
            return _itemWithNullKey.Count > 0;
        }
    }
}
