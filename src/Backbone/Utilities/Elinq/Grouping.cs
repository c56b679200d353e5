using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// One group of a slice: its key and the elements added to it in order.
    /// </summary>
    public class Grouping<TKey, TValue> : IGrouping<TKey, TValue>
    {
        private readonly List<TValue> _elements = new List<TValue>();

        public Grouping(TKey key)
        {
            Key = key;
        }

        public TKey Key { get; private set; }

        public void Add(TValue element)
        {
            _elements.Add(element);
        }

        public IEnumerator<TValue> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
