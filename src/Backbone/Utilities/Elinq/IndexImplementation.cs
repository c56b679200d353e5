/*
 * Builds a fixed lookup from a key to every value whose item gave that key. The constructor walks
 * the items once: keyFunc picks each item's key and valueSelector picks the value to store. Find,
 * the indexer and Contains then read either the dictionary or the separate null-key list, because
 * a Dictionary cannot take a null key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// Index from a key to all the values whose item has that key; items with a null key are kept apart.
    /// </summary>
    public class IndexImplementation<TListItem, TKey, TValue> : IIndex<TKey, TValue>
    {
        protected readonly Dictionary<TKey, List<TValue>> _dict = new Dictionary<TKey, List<TValue>>();
        protected readonly List<TValue> _itemsWithNullKey = new List<TValue>();

        public IndexImplementation(IEnumerable<TListItem> items, Func<TListItem, TKey> keyFunc, Func<TListItem, TValue> valueSelector)
        {
            foreach (var item in items)
            {
                var key = keyFunc(item);
                if (ReferenceEquals(key, null))
                {
                    _itemsWithNullKey.Add(valueSelector(item));
                    continue;
                }
                List<TValue> values;
                // The first item with a key creates that key's list, and later items append to it,
                // so values keep item order. For example, items with keys a, b, a give a -> [v1,
                // v3] and b -> [v2].
                if (!_dict.TryGetValue(key, out values))
                    _dict.Add(key, values = new List<TValue>());
                values.Add(valueSelector(item));
            }
        }

        public IEnumerable<TValue> Find(TKey key)
        {
            if (ReferenceEquals(key, null))
                return _itemsWithNullKey;
            List<TValue> values;
            // An unknown key gives an empty sequence, not an exception. A known key gives the
            // index's own list, not a copy.
            return _dict.TryGetValue(key, out values) ? values : Enumerable.Empty<TValue>();
        }

        public IEnumerable<TValue> this[TKey key] { get { return Find(key); } }

        public bool Contains(TKey key)
        {
            // For the null key, Contains is true only if at least one item had a null key.
            return ReferenceEquals(key, null) ? _itemsWithNullKey.Count > 0 : _dict.ContainsKey(key);
        }
    }
}
