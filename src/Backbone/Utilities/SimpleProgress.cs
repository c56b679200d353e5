/*
 * Progress tracker in which each processed item counts as a block of one.
 */
namespace Backbone.Utilities
{
	public class SimpleProgress : BlockProgress
	{
		public SimpleProgress(int numberOfItems) : base(numberOfItems)
		{
		}

		public void ItemProcessed()
		{
			BlockProcessed(1);
		}
	}
}
