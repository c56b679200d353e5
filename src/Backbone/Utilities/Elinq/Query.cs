/*
 * Small helpers that make sequences: an empty one of any element type, or one over the given
 * arguments.
 */
using System.Collections.Generic;
using System.Linq;

namespace Backbone.Utilities.Elinq
{
    public static class Query
    {
        public static IEnumerable<T> Empty<T>()
        {
            return new T[0].AsEnumerable();
        }

        public static IEnumerable<T> From<T>(params T[] elements)
        {
            return elements.AsEnumerable();
        }
    }
}
