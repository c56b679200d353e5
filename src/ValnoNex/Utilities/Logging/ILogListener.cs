/*
 * Receives log output as a single string per call.
 */
namespace ValnoNex.Utilities.Logging
{
    using System.Net.Http;

    public interface ILogListener
    {
        void Log(string message);
    }
}
