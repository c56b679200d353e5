using System;

namespace Backbone.Utilities
{
    /// <summary>
    /// Argument checks that throw when a condition does not hold.
    /// </summary>
    public static class Check
    {
        public static void IsTrue(bool condition, string message)
        {
            if (!condition)
                throw new ArgumentException(message);
        }
    }
}
