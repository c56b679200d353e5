using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Backbone.CommunicationInterfaces;
using Backbone.Utilities;
using Controller;
using ValnoNex.IpDiscovery;
using ValnoNex.Utilities.Logging;
using IIpInterfaceProxy;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Shared.IIpInterfaceProxy;
using Xunit;

namespace ValnoNex.Tests
{
    /// <summary>
    /// Normal mode from discovery on, in the namespace (controller stand-in at 10.77.0.1).
    /// </summary>
    [Collection("Network")]
    public class DiscoveryTests
    {
        public DiscoveryTests()
        {
            NetworkCollection.RequireNamespace();
        }

        [Fact]
        public void Job1_TryAgainWithTheControllerStartedConnects_ARenameInTheAppIsWhatItThenAnswers()
        {
            App.Start();
            App.Do("tap I understand");
            // No controller is running yet, so the app shows its no-connection dialog with a
            // retry.
            Assert.Contains("No connection", App.WaitFor("Try again"));
            // The controller starts only after the dialog appears, so it is the retry that finds
            // it.
            using (ControllerDevice.Start())
            {
                App.Do("tap Try again");
                App.WaitFor("Bedroom");
                App.Do("longtap Kitchen", "type TextControleName_edit Pantry", "tap popupscreen_button_right");
                Assert.Equal("Pantry", App.ReadName(2));
            }
            // Once the using disposes the controller, the app reaches its error dialog; switching
            // to simulation leaves it.
            App.SwitchToSimulation();
        }

        [Fact]
        public void Job2_NoControllerOrTwoAnsweringGiveConnectionError_TryingAgainWithOneConnects()
        {
            // Discovery without any controller gives ConnectionError.
            using (var run = new ProxyRun())
            {
                Assert.Equal(ErrorEnum.ConnectionError, run.NextError());
            }
            using (ControllerDevice.Start())
            {
                using (ControllerDevice.Start("--address", "10.77.0.2", "--mac", "02:00:00:00:00:02"))
                using (var run = new ProxyRun())
                {
                    Assert.Equal(ErrorEnum.ConnectionError, run.NextError());
                }
                using (var run = new ProxyRun())
                {
                    run.AssertConnected();
                }
            }
        }

        [Fact]
        public void Job2_AControllerRefusingTcpIsTakenAsTooOldForTheApp()
        {
            using (ControllerDevice.Start("--refuse-tcp"))
            using (var run = new ProxyRun())
            {
                // A refused connection is reported as the app being newer than the controller.
                Assert.Equal(ErrorEnum.AppVersionGreaterThanSystemVersion, run.NextError());
                // The TCP client then tears the failed connection down, so Disconnected follows.
                Assert.Contains(ProxyState.VersionMismatch, run.States);
                // The proxy must not stay in Verifying after the connection is torn down.
                Assert.NotEqual(ProxyState.Verifying, run.Proxy.State);
            }
        }

        [Fact]
        public void BadDiscoveryAnswersAreSkipped()
        {
            using (ControllerDevice.Start())
            using (var badDevice = new UdpClient())
            {
                badDevice.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                badDevice.Client.Bind(new IPEndPoint(IPAddress.Any, NhcConstants.DEFAULT_SERVICE_PORT));
                var answerBadly = Task.Run(() =>
                {
                    var sender = new IPEndPoint(IPAddress.Any, 0);
                    // Blocks until the discovery broadcast arrives, then answers twice.
                    badDevice.Receive(ref sender);
                    badDevice.Send(new byte[] { 4, 15, 14 }, 3, sender);
                    badDevice.Send(new byte[] { 4, 16, 14, 2, 0, 0, 0, 0, 3, 10, 77, 0, 2 }, 13, sender);
                });
                var devices = new IPDeviceEnumerator(new IpDiscoveryHelperForAndroid(Log.Instance)).ExecuteDiscovery().ToList();
                // The task must have finished without throwing, which proves both bad answers were
                // sent during discovery.
                Assert.True(answerBadly.IsCompletedSuccessfully);
                Assert.Equal("020000000001", Assert.Single(devices.Select(d => d.MacAddress).Distinct()));
            }
        }
    }
}
