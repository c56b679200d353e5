/*
 * Wires up the app's TCP proxy for tests, with real factories and the Android discovery helper.
 * The constructor sets the configuration and, in simulation, starts the simulator. It subscribes
 * to the proxy's events before it starts connecting, so no early event is lost. Tests then wait
 * for the Connected state, take reported errors in order, or send requests as blocking calls.
 * NetworkCollection keeps network tests serial and refuses to run them when any other interface is
 * up.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Communications.TransportProtocol;
using IIpInterfaceProxy;
using IIpInterfaceProxy.DispatchAdapter;
using IIpInterfaceProxy.IpProxyRequest;
using Stub;
using ValnoNex.IpDiscovery;
using ValnoNex.Shared.Communications.Tcp;
using ValnoNex.Shared.IIpInterfaceProxy;
using ValnoNex.Shared.IpInterfaceProxyTcp;
using ValnoNex.Utilities.Logging;
using Xunit;
using Response = IIpInterfaceProxy.IpProxyResponse.IpProxyResponse;

namespace ValnoNex.Tests
{
    /// <summary>
    /// The app's proxy wired as Root wires it (real factories, IpDiscoveryHelperForAndroid on the
    /// Android stand-in), with its errors collected; in simulation the simulator runs beside it.
    /// </summary>
    internal sealed class ProxyRun : IDisposable
    {
        /// <summary>
        /// The last constructor argument is passed as null.
        /// </summary>
        public readonly IpInterfaceProxyTcp.IpInterfaceProxyTcp Proxy =
            new IpInterfaceProxyTcp.IpInterfaceProxyTcp(new TcpClientFactory(), new TransportClientFactory(), new IpDiscoveryHelperForAndroid(Log.Instance), null);
        /// <summary>
        /// A blocking collection lets NextError wait for an error that has not arrived yet.
        /// </summary>
        public readonly BlockingCollection<ErrorEnum> Errors = new BlockingCollection<ErrorEnum>();
        public readonly ConcurrentQueue<ProxyState> States = new ConcurrentQueue<ProxyState>();
        private readonly StubIpInterfaceProxy _simulator;

        public ProxyRun(string customRemoteAddress = null, bool simulation = false)
        {
            var config = (IpInterfaceProxyTcpConfig)Proxy.GetType().GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Proxy);
            config.CustomRemoteAddress = customRemoteAddress;
            config.SimulationMode = simulation;
            if (simulation)
            {
                var xml = typeof(SimModelFactory).Assembly.GetManifestResourceStream("ValnoNex.Shared.Stub.simulator_config.xml");
                _simulator = new StubIpInterfaceProxy(new TransportClientFactory(), new GoodWeatherBehaviourStrategy(new SimModelFactory(new StubXmlParser(xml))));
                // The simulator starts connecting before the proxy does, so it is already running
                // when the proxy looks for a controller.
                _simulator.BeginConnect(null);
            }
            Proxy.ProxyNotificationOccurred += (sender, e) => Errors.Add(e.Error);
            Proxy.ProxyStateChanged += (sender, e) => States.Enqueue(e.NewValue);
            Proxy.BeginConnect(new Inline());
        }

        public void AssertConnected()
        {
            // SpinUntil polls for up to 5000 ms. On failure the message gives the last state and
            // every error collected so far.
            Assert.True(SpinWait.SpinUntil(() => Proxy.State == ProxyState.Connected, 5000), "state " + Proxy.State + ", errors " + string.Join(",", Errors));
        }

        public ErrorEnum NextError()
        {
            // TryTake removes the error it returns, so each call yields the next error in order or
            // fails after 5 s.
            Assert.True(Errors.TryTake(out var error, 5000), "no error reported; state " + Proxy.State);
            return error;
        }

        /// <summary>
        /// Sends through BeginSendRequest and waits for the response.
        /// </summary>
        public T Send<T>(IpProxyRequest request) where T : Response
        {
            var response = new TaskCompletionSource<Response>();
            // TrySetResult ignores any callback after the first one, and only the first response
            // is kept.
            Proxy.BeginSendRequest(request, r => response.TrySetResult(r));
            Assert.True(response.Task.Wait(6000), "no response to " + request.ToJSONString());
            // This fails unless the response is a T or derives from it.
            return Assert.IsAssignableFrom<T>(response.Task.Result);
        }

        public void Dispose()
        {
            // The proxy is closed before the simulator it may be talking to.
            Proxy.Disconnect();
            Proxy.Dispose();
            _simulator?.BeginDisconnect();
        }

        /// <summary>
        /// This runs UI dispatches directly on the calling thread, so proxy callbacks need no UI
        /// loop.
        /// </summary>
        private class Inline : IDispatchOnUiThread
        {
            public void Invoke(Action action) { action(); }
        }
    }

    /// <summary>
    /// Tests that reach the network (discovery, the controller stand-in) run one at a time (fixed
    /// ports) and only inside scripts/netns-run.
    /// </summary>
    [CollectionDefinition("Network")]
    public class NetworkCollection
    {
        /// <summary>
        /// Fails at once outside the namespace, so no test broadcasts on a real network.
        /// </summary>
        public static void RequireNamespace()
        {
            var ns = Environment.GetEnvironmentVariable("VALNONEX_NETNS");
            // These are interfaces that are not down, other than loopback and the namespace's "-a"
            // and "-b" pair.
            var others = NetworkInterface.GetAllNetworkInterfaces()
                .Where(i => i.OperationalStatus != OperationalStatus.Down && i.Name != "lo" && i.Name != ns + "-a" && i.Name != ns + "-b")
                .Select(i => i.Name).ToList();
            // The test fails if the variable is unset or if any other interface is up.
            Assert.False(ns == null || others.Any(), "Network tests run only inside the project's namespace: scripts/netns-run dotnet test … (found interfaces: " + string.Join(", ", others) + ")");
        }
    }
}
