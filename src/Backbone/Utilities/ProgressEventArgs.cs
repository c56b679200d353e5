/*
 * Event arguments that carry a progress object in a public field.
 */
using System;

namespace Backbone.Utilities
{
	public class ProgressEventArgs : EventArgs
	{
		public IProgress Progress;
	}
}
