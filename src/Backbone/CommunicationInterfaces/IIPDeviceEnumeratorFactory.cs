 /*
  * Hands out an IIpDeviceEnumerator, so code that runs discovery need not construct one itself.
  */
 using Backbone.CommunicationInterfaces;

namespace Backbone.CommunicationInterfaces
{
    public interface IIPDeviceEnumeratorFactory
    {
        IIpDeviceEnumerator GetIPDeviceEnumerator();
    }
}
