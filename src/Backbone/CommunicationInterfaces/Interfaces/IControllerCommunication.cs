/*
 * Declares the lifecycle of a controller link: connect to it, disconnect from it or reset it,
 * fetch the ICommunicationInterface it uses, read the controller MAC address returned as a uint,
 * and read the IpData held as DiscoveredController.
 */
using System;
using Backbone.CommunicationInterfaces;

namespace Backbone.CommunicationInterfaces.Interfaces
{
    public interface IControllerCommunication : IDisposable
    {
        uint GetControllerMacAddress();
        ICommunicationInterface GetControllerConnection();
        void ConnectToController();
        void DisconnectFromController();
        void ResetControllerConnection();
        IpData DiscoveredController { get; }
    }
}
