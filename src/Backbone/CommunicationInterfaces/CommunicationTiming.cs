namespace Backbone.CommunicationInterfaces
{
    /// <summary>
    /// How long a reader waits for results; passed to ICommunicationInterface.GetResults.
    /// </summary>
    public class CommunicationTiming
    {
    }
}
