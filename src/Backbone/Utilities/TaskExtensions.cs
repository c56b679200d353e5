/*
 * Empty extension that lets a call site leave a Task unawaited on purpose; it does nothing with
 * the task.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Backbone.Utilities
{
	public static class TaskExtensions
	{
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static void NoWarning(this Task t)
		{
		}
	}
}
