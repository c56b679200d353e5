/*
 * Single factory method that returns an IStubHelper.
 */
namespace Stub
{
    public interface IStubHelperFactory
    {
        IStubHelper CreateStubHelper();
    }
}
