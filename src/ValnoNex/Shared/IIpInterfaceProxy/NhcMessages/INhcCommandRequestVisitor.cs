/*
 * Visitor over command request types, with one Visit overload for each of seventeen request
 * classes. The overload is picked from the argument's compile-time type, so calling Visit with a
 * variable typed only as a base request finds no matching overload. Adding a request class means
 * adding an overload here and implementing it in every visitor.
 */
namespace ValnoNex.Shared.IIpInterfaceProxy.NhcMessages
{
    using global::IIpInterfaceProxy.NhcMessages;

    public interface INhcCommandRequestVisitor
    {
        void Visit(NhcCommandRequestGetEnergyData command);

        void Visit(NhcCommandRequestListActions command);

        void Visit(NhcCommandRequestListEnergyChannels command);

        void Visit(NhcCommandRequestReadName command);

        void Visit(NhcCommandRequestReadUserData command);

        void Visit(NhcCommandRequestStartEvents command);

        void Visit(NhcCommandRequestUpdateName command);

        void Visit(NhcCommandRequestUpdateUserData command);

        void Visit(NhcCommandRequestUserDataConfig command);

        void Visit(NhcCommandRequestSystemInfo command);

        void Visit(NhcCommandRequestSetTime command);

        void Visit(NhcCommandRequestGetEnergyTariffData command);

        void Visit(NhcCommandRequestClearEnergyChannelData command);

        void Visit(NhcCommandRequestWriteEnergyChannelData command);

        void Visit(NhcCommandRequestWriteTariffData command);

        void Visit(NhcCommandRequestResetTariffData command);

        void Visit(NhcCommandRequestCommitTariffData command);
    }
}
