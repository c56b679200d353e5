using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Backbone.CommunicationInterfaces;

namespace Backbone.CommunicationInterfaces
{
    /// <summary>
    /// Carries framed controller messages: message type, address, command byte and payload.
    /// </summary>
    public interface ICommunicationInterface : IDisposable
    {
        /// <summary>
        /// messageType and command are single bytes, so enum values sent here must fit in 0 to 255.
        /// </summary>
        void Send(byte messageType, uint address, byte command, byte[] data);
        /// <summary>
        /// Receives a result from the system.
        /// </summary>
        /// <param name="errorMessage"></param>
        /// <param name="timing"></param>
        /// <param name="waitBeforeReading"></param>
        /// <param name="returnData">Can be NULL if the call returned an error.</param>
        /// <returns>
        /// < 0: error occured (e.g. communication problem or timeout)
        /// == 0: this is a valid result
        /// > 0: a user message (typically button pressed) has been received
        /// </returns>
        int GetResults(out string errorMessage, CommunicationTiming timing, bool waitBeforeReading, out List<byte[]> returnData, GetResponseErrorHandlingBehaviour getResponseErrorHandlingBehaviour);

        /// <summary>
        /// Also provides a raw stream of address messages and an HTTP upload next to the framed
        /// send.
        /// </summary>
        Stream GetAddressMessagesStream();
        Task HttpPost(string urlTemplate, string fileName, Stream data);

    }
    /// <summary>
    /// NoFail leaves the negative code to the caller; the other value makes errors throw.
    /// </summary>
    public enum CommunicationTimeOutHandling
    {
        ThrowMyApplicationException,
        /// <summary>
        /// Simply returns a negative value representing the exact communcation error.
        /// Callers are responsible for handling the negative return code.
        /// </summary>
        NoFail
    }
    public enum GetResponseErrorHandlingBehaviour
    {
        ThrowMyApplicationException,
        /// <summary>
        /// Simply returns a negative value representing the exact communcation error.
        /// Callers are responsible for handling the negative return code.
        /// </summary>
        NoFail
    }
}
