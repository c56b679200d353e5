/*
 * Declares one operation: sending a complete XmlDocument.
 */
using System.Xml;

namespace Backbone.CommunicationInterfaces.Interfaces
{
    public interface IGuiCommunication
    {
        void Send(XmlDocument xmlDocument);
    }
}
