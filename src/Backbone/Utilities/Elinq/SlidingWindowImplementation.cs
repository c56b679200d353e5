/*
 * Yields every run of subsetSize adjacent items, one window per position. Size 3 over 1 to 5 gives
 * 1-3, 2-4 and 3-5, and a source with fewer items than the size gives none.
 */
using System.Collections;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    public class SlidingWindowImplementation<T> : IEnumerable<IEnumerable<T>>
    {
        private readonly IEnumerable<T> _list;
        private readonly int _subsetSize;

        public SlidingWindowImplementation(IEnumerable<T> list, int subsetSize)
        {
            Check.IsTrue(subsetSize>0, "Sliding subset size should be greater than 0.");
            _list = list;
            _subsetSize = subsetSize;
        }

        public IEnumerator<IEnumerable<T>> GetEnumerator()
        {
            var subset = new List<T>(_subsetSize);
            foreach (var item in _list)
            {
                subset.Add(item);
                if (subset.Count == _subsetSize)
                {
                    yield return subset;
                    // Dropping the oldest item leaves subsetSize - 1 items, so the next item
                    // completes the next window.
                    subset.RemoveAt(0);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
