/*
 * Abstract base of all proxy responses: a success flag plus an error code, set by the constructor
 * and changeable only by subclasses.
 */
namespace IIpInterfaceProxy.IpProxyResponse
{
    public abstract class IpProxyResponse
    {
        public IpProxyResponse(bool success, uint errorCode = 0)
        {
            Success = success;
            ErrorCode = errorCode;
        }
        
        public bool Success
        {
            get;
            protected set;
        }

        public uint ErrorCode
        {
            get;
            protected set;
        }
    }
}
