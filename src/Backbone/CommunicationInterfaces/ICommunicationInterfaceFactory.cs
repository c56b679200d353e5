/*
 * Declares how a caller obtains an ICommunicationInterface for the device described by an IpData
 * value.
 */
using Backbone.CommunicationInterfaces;

namespace Backbone.CommunicationInterfaces
{
    public interface ICommunicationInterfaceFactory
    {
        ICommunicationInterface GetCommunicationInterface(IpData ipData);
    }
}
