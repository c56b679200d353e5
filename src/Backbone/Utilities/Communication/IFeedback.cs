/*
 * Declares feedback at four levels, each taking a Func<string>, so the text is only built if an
 * implementation invokes the delegate.
 */
using System;

namespace Backbone.Utilities.Communication
{
    public interface IFeedback
    {
        void Verbose(Func<string> messageFunc);
        void Concise(Func<string> messageFunc);
        void Quiet(Func<string> messageFunc);
        void Error(Func<string> messageFunc);
    }
}
