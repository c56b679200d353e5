/*
 * Integer range from Start to End inclusive. The count constructor maps n to 0..n-1, so Range(3)
 * yields 0, 1 and 2, while Range(0) sets End to -1 and yields nothing.
 */
using System;

namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// Class to provide a range of integers.
    /// </summary>
    public class Range : RangeBase<int>
    {
        public Range(int numberOfElements) : this(0, numberOfElements - 1)
        {
        }

        public Range(int start, int end) : base(start, end)
        {
        }

        protected override int Next(int current)
        {
            return current + 1;
        }

        public override bool Contains(int item)
        {
            return Start <= item && item <= End;
        }
    }
}
