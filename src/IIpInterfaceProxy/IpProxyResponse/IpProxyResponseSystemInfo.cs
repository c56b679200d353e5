/*
 * System information response. It keeps the raw data and derives an APIVersion from its API
 * string.
 */
using IIpInterfaceProxy.NhcMessages;

namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseSystemInfo : IpProxyResponse
    {
        public NhcCommandResponseSystemInfoData Data { get; protected set; }

        public IpProxyResponseSystemInfo(bool success, NhcCommandResponseSystemInfoData data, uint errorCode = 0)
            : base (success, errorCode)
        {
            Data = data;
        }

        /// <summary>
        /// Parses the version again on every read. Any exception from Parse is swallowed, and with
        /// Data null, Parse is never attempted. In both cases the 999.999 value is returned.
        /// </summary>
        public APIVersion APIVersion
        {
            get
            {
                // default API version; this is wrong, but we return this to any message that fails parsing
                var ret = new APIVersion(999, 999);
                try
                {
                    if (Data != null)
                    {
                        ret = APIVersion.Parse(Data.API);
                    }
                }
                catch
                {
                }
                return ret;
            }
        }
    }
}
