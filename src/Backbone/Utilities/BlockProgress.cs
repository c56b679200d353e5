namespace Backbone.Utilities
{
    /// <summary>
    /// Progress over a known number of items, advanced a block of items at a time.
    /// </summary>
    public class BlockProgress
    {
        public BlockProgress(int numberOfItems)
        {
            NumberOfItems = numberOfItems;
        }

        public int NumberOfItems { get; private set; }

        public int ProcessedItems { get; private set; }

        protected void BlockProcessed(int numberOfItems)
        {
            ProcessedItems += numberOfItems;
        }
    }
}
