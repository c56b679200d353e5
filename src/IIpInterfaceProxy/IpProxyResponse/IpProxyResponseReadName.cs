/*
 * Response pairing a numeric id with the name read for it, both stored as given.
 */
namespace IIpInterfaceProxy.IpProxyResponse
{
    public class IpProxyResponseReadName : IpProxyResponse
    {
        public uint Id { get; protected set; }
        public string Name { get; protected set; }

        public IpProxyResponseReadName(bool success, uint id, string name, uint errorCode = 0)
            : base(success, errorCode)
        {
            Id = id;
            Name = name;
        }
    }
}
