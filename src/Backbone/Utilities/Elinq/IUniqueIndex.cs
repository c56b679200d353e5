/*
 * Declares a lookup where a key maps to a single value; TryGetValue reports presence through its
 * bool result and hands the value back through its out parameter.
 */
namespace Backbone.Utilities.Elinq
{
    public interface IUniqueIndex<TKey, TValue>
    {
        TValue Find(TKey key);
        TValue this[TKey key] { get; }
        bool Contains(TKey key);
        bool TryGetValue(TKey key, out TValue item);
    }
}
