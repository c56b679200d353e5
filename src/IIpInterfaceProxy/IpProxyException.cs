#region Using directives

using System;
using System.Collections.Generic;
using IIpInterfaceProxy.GarvetraMessages;

#endregion

namespace IIpInterfaceProxy
{
    /// <summary>
    /// Carries the controller error code and any related messages. The messages list is never null.
    /// </summary>
    public class IpProxyException : ApplicationException
    {
        public IpProxyException(uint errorCode, string details = "", Exception innerException = null)
            : this(errorCode, new List<GarvetraMessage>(), details, innerException)
        {

        }

        public IpProxyException(uint errorCode, List<GarvetraMessage> messages, string details = "", Exception innerException = null) 
            : base(details, innerException)
        {
            ErrorCode = errorCode;
            RelatedGarvetraMessages = messages ?? new List<GarvetraMessage>();
        }

        #region Public properties

        public uint ErrorCode
        {
            get;
            protected set;
        }

        public List<GarvetraMessage> RelatedGarvetraMessages
        {
            get;
            protected set;
        }

        #endregion
    }
}
