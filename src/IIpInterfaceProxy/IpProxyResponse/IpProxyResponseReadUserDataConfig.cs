/*
 * Response holding a configuration as raw XML text, together with a timestamp. Both are stored
 * exactly as passed in.
 */
using System;

namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseReadUserDataConfig : IpProxyResponse
    {
        public string ParametersXML { get; protected set; }
        public DateTime Timestamp { get; protected set; }

        public IpProxyResponseReadUserDataConfig(bool success, string xmlData, DateTime timestamp, uint errorCode = 0)
            : base(success, errorCode)
        {
            ParametersXML = xmlData;
            Timestamp = timestamp;
        }
    }
}
