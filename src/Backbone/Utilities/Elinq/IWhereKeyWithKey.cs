/*
 * Declares a filter that returns the values whose key appears, or does not appear, in the given
 * key list.
 */
using System.Collections.Generic;

namespace Backbone.Utilities.Elinq
{
    public interface IWhereKeyWithKey<TKey, TValue>
    {
        IEnumerable<TValue> In(IEnumerable<TKey> rightList);
        IEnumerable<TValue> NotIn(IEnumerable<TKey> rightList);
    }
}
