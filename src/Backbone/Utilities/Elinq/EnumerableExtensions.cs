using System;
using System.Collections.Generic;
using System.Linq;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// The Elinq extension methods on sequences, strings and observable lists.
    /// </summary>
    public static class EnumerableExtensions
    {
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static void ForEach<T>(this IEnumerable<T> elements, Action<T> action)
        {
            foreach (var element in elements)
                action(element);
        }

        public static bool CountIsGreaterThan<T>(this IEnumerable<T> elements, int count)
        {
            return elements.Skip(count).Any();
        }

        /// <summary>
        /// Cuts the sequence into consecutive slices of sliceSize elements; the last may be shorter.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Slice<T>(this IEnumerable<T> elements, int sliceSize)
        {
            return elements.Chunk(sliceSize);
        }

        public static IUniqueIndex<TKey, T> BuildUniqueIndex<T, TKey>(this ObservableList<T> list, Func<T, TKey> keyFunc)
        {
            return new ObservingUniqueIndex<T, TKey, T>(list, keyFunc, v => v);
        }
    }
}
