/*
 * Declares a lookup that maps one key to a sequence of values, through Find or the indexer, with
 * Contains to test a key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Backbone.Utilities.Elinq
{
    public interface IIndex<TKey, TValue>
    {
        IEnumerable<TValue> Find(TKey key);
        IEnumerable<TValue> this[TKey key] { get; }
        bool Contains(TKey key);
    }
}
