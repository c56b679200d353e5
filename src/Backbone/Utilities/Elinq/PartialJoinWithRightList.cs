/*
 * Holds the left and right sequences and the join factory for one step of a fluent join, and
 * passes all three on unchanged once a left key selector is given.
 */
using System;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    internal struct PartialJoinWithRightList<TLeft, TRight> : IPartialJoinWithRightList<TLeft, TRight>
    {
        private readonly IEnumerable<TLeft> _leftCollection;
        private readonly IEnumerable<TRight> _rightCollection;
        private readonly IJoinFactory _factory;

        public PartialJoinWithRightList(IEnumerable<TLeft> leftCollection, IEnumerable<TRight> rightCollection, IJoinFactory factory)
        {
            _leftCollection = leftCollection;
            _rightCollection = rightCollection;
            _factory = factory;
        }

        public IPartialJoinWithLeftKey<TLeft, TRight, TKey> On<TKey>(Func<TLeft, TKey> leftKeyFunc)
        {
            // Builds the next stage and leaves this struct unchanged, so the struct can be reused
            // with another key selector.
            return new PartialJoinWithLeftKey<TLeft, TRight, TKey>(_leftCollection, _rightCollection, leftKeyFunc, _factory);
        }
    }
}
