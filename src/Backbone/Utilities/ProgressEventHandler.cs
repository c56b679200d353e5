/*
 * Declares the handler signature for progress notifications, which carry a ProgressEventArgs.
 */
namespace Backbone.Utilities
{
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
}
