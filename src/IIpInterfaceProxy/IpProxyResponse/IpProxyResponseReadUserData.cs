/*
 * Response pairing a numeric id with the UserDataDTO read for it, both stored as given, next to
 * success and error code.
 */
namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseReadUserData : IpProxyResponse
    {
        public uint Id { get; protected set; }
        public UserDataDTO Value { get; protected set; }

        public IpProxyResponseReadUserData(bool success, uint id, UserDataDTO value, uint errorCode = 0)
            : base(success, errorCode)
        {
            Id = id;
            Value = value;
        }
    }
}
