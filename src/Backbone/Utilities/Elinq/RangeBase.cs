using System.Collections;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// Base class to provide a range of values with either a start and stop, or count. Primitive types may not have any overflow protection.
    /// </summary>
    public abstract class RangeBase<T> : IEnumerable<T>
    {
        protected abstract T Next(T current);
        public abstract bool Contains(T item);

        public RangeBase(T start, T end)
        {
            Start = start;
            End = end;
        }

        public T Start { get; set; }
        public T End { get; set; }

        /// <summary>
        /// Steps from Start with Next while Contains holds; a Start outside the range yields
        /// nothing. Start and End are read again on each step.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            var current = Start;
            while (Contains(current))
            {
                yield return current;
                current = Next(current);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
