/*
 * Breaks a sequence into runs of items between separators, which are matched with the given
 * comparer. Separators are left out and empty runs are skipped, so with separator 0 the input 0,
 * 1, 2, 0, 0, 3, 0 yields 1, 2 and then 3.
 */
using System.Collections;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    public class SplitImplementation<T> : IEnumerable<IEnumerable<T>>
    {
        private readonly T _separator;
        private readonly IEqualityComparer<T> _comparer;
        private readonly IEnumerable<T> _collection;

        public SplitImplementation(IEnumerable<T> collection, T separator, IEqualityComparer<T> comparer)
        {
            _collection = collection;
            _separator = separator;
            _comparer = comparer;
        }

        public IEnumerator<IEnumerable<T>> GetEnumerator()
        {
            var accumulated = new List<T>();
            foreach (var item in _collection)
            {
                if (_comparer.Equals(item, _separator))
                {
                    if (accumulated.Count > 0)
                    {
                        yield return accumulated;
                        // A fresh list is started so that later items do not alter the run just
                        // yielded.
                        accumulated = new List<T>();
                    }
                }
                else
                {
                    accumulated.Add(item);
                }
            }
            if (accumulated.Count > 0)
                yield return accumulated;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
