/*
 * Pairs the elements of two sequences by position into tuples and stops when either runs out, so
 * lengths 3 and 5 give 3 pairs. Both sequences are enumerated afresh each time the result is
 * enumerated.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    public class ZipImplementation<TLeft, TRight> : IEnumerable<Tuple<TLeft, TRight>>
    {
        private IEnumerable<TLeft> _leftSequence;
        private IEnumerable<TRight> _rightSequence;

        public ZipImplementation(IEnumerable<TLeft> leftSequence, IEnumerable<TRight> rightSequence)
        {
            _leftSequence = leftSequence;
            _rightSequence = rightSequence;
        }

        public IEnumerator<Tuple<TLeft, TRight>> GetEnumerator()
        {
            var leftEnum = _leftSequence.GetEnumerator();
            var rightEnum = _rightSequence.GetEnumerator();
            // The left enumerator is advanced first; once it ends, the right one is not moved
            // again.
            while (leftEnum.MoveNext() && rightEnum.MoveNext())
            {
                yield return Tuple.Create(leftEnum.Current, rightEnum.Current);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
