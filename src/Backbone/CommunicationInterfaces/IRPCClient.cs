/*
 * Declares a remote procedure call client whose Call overloads take a method name and zero to four
 * untyped arguments and return an untyped result, next to an enum naming the Http and Https
 * protocols.
 */
namespace Backbone.CommunicationInterfaces
{
    public interface IRpcClient
    {
        object Call(string method);
        object Call(string method, object p1);
        object Call(string method, object p1, object p2);
        object Call(string method, object p1, object p2, object p3);
        object Call(string method, object p1, object p2, object p3, object p4);
    }
    public enum ServiceProtocol
    {
        Http,
        Https
    }
}
