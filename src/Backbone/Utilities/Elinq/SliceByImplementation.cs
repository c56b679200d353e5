/*
 * Splits a sequence into groups of consecutive elements that share a key, and starts a new group
 * each time the key changes. Keys A, A, B, A therefore give three groups: A twice, then B, then A
 * again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Backbone.Utilities.Elinq
{
    public class SliceByImplementation<TKey, TValue> : IEnumerable<IGrouping<TKey, TValue>>
    {
        private readonly IEnumerable<TValue> _elements;
        private readonly Func<TValue, TKey> _keyFunc;

        public SliceByImplementation(IEnumerable<TValue> elements, Func<TValue, TKey> keyFunc)
        {
            _elements = elements;
            _keyFunc = keyFunc;
        }

        public IEnumerator<IGrouping<TKey, TValue>> GetEnumerator()
        {
            // The source is read up to three times (Any, First, Skip), so it must give the same
            // elements each time; empty input yields no groups.
            if (_elements.Any())
            {
                var first = _elements.First();
                var oldKey = _keyFunc(first);
                var group = new Grouping<TKey, TValue>(oldKey);
                group.Add(first);
                foreach (var element in _elements.Skip(1))
                {
                    var key = _keyFunc(element);
                    // object.Equals handles null keys, so a run of null keys stays in one group.
                    if (!Equals(key, oldKey))
                    {
                        yield return group;
                        group = new Grouping<TKey, TValue>(key);
                        oldKey = key;
                    }
                    group.Add(element);
                }
                yield return group;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
