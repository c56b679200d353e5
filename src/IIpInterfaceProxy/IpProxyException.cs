/*
 * Exception carrying a numeric error code and the NhcMessage list related to the failure, with the
 * details text as the exception message.
 */
#region Using directives

using System;
using System.Collections.Generic;
using IIpInterfaceProxy.NhcMessages;

#endregion

namespace IIpInterfaceProxy
{
    public class IpProxyException : ApplicationException
    {
        public IpProxyException(uint errorCode, string details = "", Exception innerException = null)
            : this(errorCode, new List<NhcMessage>(), details, innerException)
        {

        }

        /// <summary>
        /// A null list is replaced by an empty one, so RelatedGarvetraMessages is not null after
        /// construction.
        /// </summary>
        public IpProxyException(uint errorCode, List<NhcMessage> messages, string details = "", Exception innerException = null) 
            : base(details, innerException)
        {
            ErrorCode = errorCode;
            RelatedGarvetraMessages = messages ?? new List<NhcMessage>();
        }

        #region Public properties

        public uint ErrorCode
        {
            get;
            protected set;
        }

        public List<NhcMessage> RelatedGarvetraMessages
        {
            get;
            protected set;
        }

        #endregion
    }
}
