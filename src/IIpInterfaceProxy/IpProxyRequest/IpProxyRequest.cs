#region Using directives

using System.Collections.Generic;
using IIpInterfaceProxy.NhcMessages;
using IIpInterfaceProxy.IpProxyResponse;

#endregion

namespace IIpInterfaceProxy.IpProxyRequest
{
    /// <summary>
    /// Base for proxy requests. A request serializes to JSON, decides which incoming messages
    /// belong to it, and builds its response from the collected messages.
    /// </summary>
    public abstract class IpProxyRequest
    {
        #region Properties

        /// <summary>
        /// This property tells whether this request is intended for GarvetraProxy internal usage only.
        /// </summary>
        public virtual bool InternalRequest
        {
            get { return false; }
        }

        #endregion Properties
        #region Methods

        public abstract string ToJSONString();

        /// <summary>
        /// This method checks whether a single GarvetraMessage is valid as an GarvetraMessage response to this GarvetraProxyRequest.
        /// </summary>
        /// <param name="message">The GarvetraMessage to check.</param>
        /// <param name="validMessageIndex">The index of the first message in this sequence of messages that was deemed valid as a response to this request.</param>
        /// <param name="valid">Set to true if the GarvetraMessage is a valid response to this GarvetraMessageTypeRequestPair; otherwise, false.</param>
        /// <param name="complete">Set to true if all GarvetraMessages related to this GarvetraMessageTypeRequestPair have been received; otherwise, false.</param>
        public abstract void ValidateReceivedMessage(NhcMessage message, int validMessageIndex, out bool valid, out bool complete);
        #endregion Methods

        #region Construction

        protected IpProxyRequest()
        {
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Reads the error of a regular command response, or the error code another command
        /// response carried instead of its data; any other message counts as NoError.
        /// </summary>
        protected NhcCommandResponseErrorData GetErrorData(NhcMessage response)
        {
            NhcCommandResponseRegular regularResponse = response as NhcCommandResponseRegular;
            return regularResponse == null ? 
                (response as NhcCommandResponse)?.ErrorData ?? new NhcCommandResponseErrorData() { Error = 0 } : 
                regularResponse.Data;
        }
        #endregion

        #region Processing responses

        public abstract IpProxyResponse.IpProxyResponse ConstructResponse(List<NhcMessage> responseMessages);
        #endregion
    }

}
