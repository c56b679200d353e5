/*
 * Contract for a simulated model. CreateModel builds it, then names and user data are read and
 * updated by id, with each update returning a bool.
 */
namespace Stub
{
    using System.Collections.Generic;
    using IIpInterfaceProxy.NhcMessages;

    public interface ISimModelFactory
    {
        void CreateModel();

        string ReadName(uint id);

        bool UpdateName(uint id, string newName);

        uint[] ReadUserData(uint id, uint length);

        bool UpdateUserData(uint id, uint length, uint[] data);

        NhcCommandResponseUserDataConfigData GetUserDataConfig();

        List<IElvinixNode> GetHierarchicalModel();
    }
}
