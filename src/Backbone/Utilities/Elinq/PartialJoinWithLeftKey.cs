/*
 * Holds the two sequences and the left key selector until Equals supplies the right key selector.
 * Equals then hands all four to the join factory, which builds the joined pairs. The struct sets
 * its fields once in the constructor and does no work beyond that single factory call.
 */
using System;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// A join that has both lists and the left key; the right key completes it through the factory.
    /// </summary>
    internal struct PartialJoinWithLeftKey<TLeft, TRight, TKey> : IPartialJoinWithLeftKey<TLeft, TRight, TKey>
    {
        private readonly IEnumerable<TLeft> _leftCollection;
        private readonly IEnumerable<TRight> _rightCollection;
        private readonly Func<TLeft, TKey> _leftKeyFunc;
        private readonly IJoinFactory _factory;

        public PartialJoinWithLeftKey(IEnumerable<TLeft> leftCollection, IEnumerable<TRight> rightCollection, Func<TLeft, TKey> leftKeyFunc, IJoinFactory factory)
        {
            _leftCollection = leftCollection;
            _rightCollection = rightCollection;
            _leftKeyFunc = leftKeyFunc;
            _factory = factory;
        }

        /// <summary>
        /// This Equals overload takes a key selector rather than an object. It is therefore not an
        /// equality test, and it returns whatever the factory builds.
        /// </summary>
        public IEnumerable<Tuple<TLeft, TRight>> Equals(Func<TRight, TKey> rightKeyFunc)
        {
            return _factory.CreateJoin(_leftCollection, _rightCollection, _leftKeyFunc, rightKeyFunc);
        }
    }
}
