/*
 * Exposes a read-only integer progress value.
 */
using System;

namespace Backbone.Utilities
{
    public interface IProgress
    {
        int Progress { get; }
    }
}
