/*
 * Unsigned integer range from Start to End inclusive.
 */
namespace Backbone.Utilities.Elinq
{
    /// <summary>
    /// Class to provide a range of unsigned integers.
    /// </summary>
    public class UintRange : RangeBase<uint>
    {
        public UintRange(uint start, uint end) : base(start, end)
        {
        }

        /// <summary>
        /// For zero elements, start 1 and end 0 make the range empty, since end = 0 - 1 would wrap
        /// to uint.MaxValue; for 3 the range is 0..2.
        /// </summary>
        public UintRange(uint numberOfElements) : base(numberOfElements == 0 ? 1u : 0u, numberOfElements == 0 ? 0u : numberOfElements - 1)
        {
        }

        protected override uint Next(uint current)
        {
            return current + 1;
        }

        public override bool Contains(uint item)
        {
            return Start <= item && item <= End;
        }
    }
}
