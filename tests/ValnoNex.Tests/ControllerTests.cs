using System;
using System.Linq;
using Controller;
using IIpInterfaceProxy;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Shared.IIpInterfaceProxy;
using ValnoNex.Shared.Model;
using Xunit;

namespace ValnoNex.Tests
{
    /// <summary>
    /// The version check through the app, and the proxy's energy and tariff requests to the controller
    /// stand-in at 127.0.0.1 (no discovery) and in simulation.
    /// </summary>
    [Collection("Network")]
    public class ControllerTests
    {
        private static readonly DateTime Start = new DateTime(2024, 1, 1);

        public ControllerTests()
        {
            // xUnit builds a new instance for each test, so this check runs before every test in
            // the class.
            NetworkCollection.RequireNamespace();
        }

        [Fact]
        public void Job3_AnotherApiVersionGivesTheVersionMismatchError()
        {
            using (ControllerDevice.Start("--api-version", "1.18"))
            {
                App.Start();
                App.Do("tap I understand");
                var screen = App.WaitFor("newer than the software of the controller");
                // The mismatch dialog offers no retry, unlike the no-connection dialog, which has
                // "Try again".
                Assert.DoesNotContain("Try again", screen);
                Assert.Equal(ProxyState.VersionMismatch, global::Shared.NhcRoot.Root.Proxy.State);
                App.Do("tap Switch to simulation");
            }
        }

        [Fact]
        public void Job4_EnergyAndTariffRequestsOverTcpReturnTheControllersData()
        {
            using (ControllerDevice.Start("--address", "127.0.0.1"))
            using (var run = new ProxyRun("127.0.0.1"))
            {
                run.AssertConnected();
                var channels = run.Send<IpProxyResponseListEnergyChannels>(new IpProxyRequestListEnergyChannels()).EnergyChannels;
                Assert.Equal(new[] { "Electricity", "Gas" }, channels.Select(c => c.Name));
                // Two values on channel 0, a quarter of an hour apart.
                var written = new[] { new EnergyDataElement(Start.AddMinutes(15), 7), new EnergyDataElement(Start.AddMinutes(30), 9) };
                Assert.True(run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteEnergyChannelData(0, written)).Success);
                Assert.Equal(new[] { 7, 9 }, run.Send<IpProxyResponseGetEnergyData>(new IpProxyRequestGetEnergyData(0, Start, Start.AddDays(1))).Values);
                Assert.True(run.Send<IpProxyResponseBasic>(new IpProxyRequestClearEnergyChannelData(0)).Success);
                // Clearing empties every value of the channel, so the same window now returns
                // nothing.
                Assert.Empty(run.Send<IpProxyResponseGetEnergyData>(new IpProxyRequestGetEnergyData(0, Start, Start.AddDays(1))).Values);

                // "old" only goes into the pending list; the reset on the next line discards it,
                // so only "day 0.30" is left when the commit replaces the tariffs.
                Assert.True(run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteTariffData(new[] { new EnergyTariffDataElement("old") })).Success);
                Assert.True(run.Send<IpProxyResponseBasic>(new IpProxyRequestResetTariffData()).Success);
                Assert.True(run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteTariffData(new[] { new EnergyTariffDataElement("day 0.30") })).Success);
                // A commit with an empty pending list would be refused with error 1, so this also
                // proves the second write was kept.
                Assert.True(run.Send<IpProxyResponseBasic>(new IpProxyRequestCommitTariffData()).Success);
                Assert.Equal(new[] { "day 0.30" }, run.Send<IpProxyResponseGetEnergyTariffData>(new IpProxyRequestGetEnergyTariffData()).EnergyTariffData.Select(t => t.Content));

                var unknownChannel = run.Send<IpProxyResponseGetEnergyData>(new IpProxyRequestGetEnergyData(9, Start, Start.AddDays(1)));
                Assert.Equal((false, 1u), (unknownChannel.Success, unknownChannel.ErrorCode));
            }
        }

        [Fact]
        public void EnergyAndTariffErrorRepliesAreReportedNotTimedOut()
        {
            using (ControllerDevice.Start("--address", "127.0.0.1", "--energy-error", "7"))
            using (var run = new ProxyRun("127.0.0.1"))
            {
                run.AssertConnected();
                // One request for each of the eight commands. Every Send must come back with the
                // error reply.
                var responses = new IpProxyResponse[]
                {
                    run.Send<IpProxyResponseListEnergyChannels>(new IpProxyRequestListEnergyChannels()),
                    run.Send<IpProxyResponseGetEnergyData>(new IpProxyRequestGetEnergyData(0, Start, Start.AddDays(1))),
                    run.Send<IpProxyResponseGetEnergyTariffData>(new IpProxyRequestGetEnergyTariffData()),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestClearEnergyChannelData(0)),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteEnergyChannelData(0, new[] { new EnergyDataElement(Start, 1) })),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteTariffData(new[] { new EnergyTariffDataElement("day") })),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestResetTariffData()),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestCommitTariffData()),
                };
                // Every response must carry the controller's code 7 as a failure, whichever
                // response type the request expects.
                Assert.All(responses, r => Assert.Equal((false, 7u), (r.Success, r.ErrorCode)));
            }
        }

        [Fact]
        public void Job4_EnergyAndTariffRequestsInSimulationAreAnswered()
        {
            // No controller is started; the proxy runs on the simulator.
            using (var run = new ProxyRun(simulation: true))
            {
                run.AssertConnected();
                // The simulator has no channels, values or tariffs, so all three reads are empty.
                Assert.Empty(run.Send<IpProxyResponseListEnergyChannels>(new IpProxyRequestListEnergyChannels()).EnergyChannels);
                Assert.Empty(run.Send<IpProxyResponseGetEnergyData>(new IpProxyRequestGetEnergyData(0, Start, Start.AddDays(1))).Values);
                Assert.Empty(run.Send<IpProxyResponseGetEnergyTariffData>(new IpProxyRequestGetEnergyTariffData()).EnergyTariffData);
                // The simulator refuses the writes with NOk (1).
                var refused = new[]
                {
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteEnergyChannelData(0, new[] { new EnergyDataElement(Start, 1) })),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestClearEnergyChannelData(0)),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestWriteTariffData(new[] { new EnergyTariffDataElement("day") })),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestResetTariffData()),
                    run.Send<IpProxyResponseBasic>(new IpProxyRequestCommitTariffData()),
                };
                // All five writes fail with the same code, 1.
                Assert.All(refused, r => Assert.Equal((false, 1u), (r.Success, r.ErrorCode)));
            }
        }
    }
}
