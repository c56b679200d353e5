/*
 * Declares a fluent join in two steps: On takes the left key selector and returns an
 * IPartialJoinWithLeftKey, whose Equals takes the right key selector and returns the joined pairs
 * as tuples of left and right items. IJoinFactory is the internal contract for building such a
 * join directly from two collections and both key selectors.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    internal interface IJoinFactory
    {
        IEnumerable<Tuple<TLeft, TRight>> CreateJoin<TLeft, TRight, TKey>(IEnumerable<TLeft> leftCollection,
                                                                          IEnumerable<TRight> rightCollection,
                                                                          Func<TLeft, TKey> leftKeyFunc,
                                                                          Func<TRight, TKey> rightKeyFunc);
    }
    public interface IPartialJoinWithLeftKey<TLeft, TRight, TKey>
    {
        /// <summary>
        /// This Equals is an overload by name only: it takes a key selector and returns tuples,
        /// unlike object.Equals, which takes an object and returns bool.
        /// </summary>
        IEnumerable<Tuple<TLeft, TRight>> Equals(Func<TRight, TKey> rightKeyFunc);
    }
    public interface IPartialJoinWithRightList<TLeft, TRight>
    {
        IPartialJoinWithLeftKey<TLeft, TRight, TKey> On<TKey>(Func<TLeft, TKey> leftKeyFunc);
    }
}
