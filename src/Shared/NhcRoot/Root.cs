/*
 * Static entry point for the whole application. It sets up logging and localization, opens the IP
 * interface connection, then turns the controller's user data configuration into the model and
 * opens the main window. Create stores the UI callbacks and arguments, then either runs
 * StartMainScreen at once or leaves that to the caller after an initial notification.
 * StartMainScreen builds the TCP proxy, plus an in-process simulator stub when asked, and starts
 * connecting. On Connected the configuration is requested and its response handler builds the
 * model or raises a closing notification through RootNotification. Shutdown and Destroy clear the
 * shared state so Create can run again.
 */
using System;
using System.IO;
using System.Linq;
using Backbone.CommunicationInterfaces;
using IpInterfaceProxyTcp;
using ValnoNex.Shared;
using ValnoNex.Shared.Communications.Tcp;
using ValnoNex.Utilities.Logging;
using Shared.Model;
using Shared.ElvinixValues;
using Shared.Localization;
using Shared.Model.Infra;
using Stub;
using System.Reflection;
using Communications.TransportProtocol;
using Action = System.Action;
using EventHandler = System.EventHandler;

namespace Shared.NhcRoot
{
    public static class Root
    {
        /// <summary>
        /// Raised with IpProxyNotificationEventArgs, both for notifications forwarded from the
        /// proxy and for the NoIpInterface, Fatal and CommunicationWarning cases built in this
        /// class; the ones built here are raised on the UI thread with a null sender.
        /// </summary>
        public static event EventHandler RootNotification;

        private const string RESOURCE_NAME_DEFAULT_SIMULATOR_CONFIG_XML = "ValnoNex.Shared.Stub.simulator_config.xml";
        private const string RESOURCE_NAME_MEGATEST_SIMULATOR_CONFIG_XML = "ValnoNex.Shared.Stub.megatest_config.xml";
        private const string SUITABLE_API_VERSION = "1.3";

        public static IIpInterfaceProxy.IIpInterfaceProxy Proxy { get; private set; }
        public static StubIpInterfaceProxy Stub { get; private set; }
        /// <summary>
        /// False when no proxy exists yet or the proxy is not the TCP implementation; otherwise it
        /// is the flag StartMainScreen copied from the /s, /w or /m arguments.
        /// </summary>
        public static bool IsSimulationModeActive { get { return Proxy != null && Proxy is IpInterfaceProxyTcp.IpInterfaceProxyTcp ? ((IpInterfaceProxyTcp.IpInterfaceProxyTcp)Proxy).Configuration.SimulationMode : false; } }
        public static bool IsSuitableAPIVersion
        {
            get
            {
                if (string.IsNullOrEmpty(Model.VersionNumber))
                {
                    return false;
                }

                // Exact string match, so "1.3" passes while "1.30" or "1.3.0" do not.
                return Model.VersionNumber.Equals(SUITABLE_API_VERSION);
            }
        }
        /// <summary>
        /// True when any startup argument contains "/devtimeout"; set in Create.
        /// </summary>
        public static bool DevelopmentKeepAliveTimeoutEnabled { get; private set; }

        public static string GetApplicationVersion(bool fullString = false)
        {
            int parameterCount = fullString ? 4 : 3;
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(parameterCount);
        }

        private static IIpInterfaceProxy.DispatchAdapter.IDispatchOnUiThread _dispatchAdapter;

        public static NhcModel Model { get; private set; }
        public static ElvinixValueRegistrar Registrar { get; private set; }

        private static IIpDiscoveryHelper _ipDiscoveryHelper;
        private static IStubHelperFactory _stubHelperFactory;
        /// <summary>
        /// Startup arguments kept from Create. StartMainScreen reads them, so it needs Create to
        /// have run since the last Destroy, which sets this to null.
        /// </summary>
        private static string[] _createArguments;

        private static Action _showMainWindowAction;
        private static Action _showStartupPopupAction;
        private static Action _showCommandToolWindowAction;

        public static bool IsInitialized { get; private set; }

        private static LogWriter _logWriter;
        private static LogBuffer _logBuffer;

        private static WaitScreenGuard _waitScreenGuard;
        public static WaitScreenGuard Guard { get { return _waitScreenGuard; } }

        public static void Create(IIpInterfaceProxy.DispatchAdapter.IDispatchOnUiThread dispatchAdapter, IIpDiscoveryHelper ipDiscoveryHelper, IStubHelperFactory stubHelperFactory, string[] arguments, Action showStartupPopupAction, Action showMainWindowAction, Action showCommandToolWindowAction, Action initialNotificationAction = null, DeviceType deviceType = DeviceType.Desktop, string defaultLocalizerLanguage = "")
        {
            // Logging is set up once and then reused; Destroy clears the buffer, so a Create after
            // Destroy builds fresh logging.
            if (_logBuffer == null)
            {
                _logBuffer = new LogBuffer();
                _logWriter = new LogWriter();
                _logBuffer.Register(_logWriter);
                Log.Initialize(_logBuffer);
            }

            Log.WriteLog(LogMsgType.Note, "Ixrovel Home Control User Config v{0} started", GetApplicationVersion(true));
            Log.WriteLog(LogMsgType.Note, "Startup arguments:");
            // arguments must not be null, since it is enumerated here and searched again later.
            foreach (String s in arguments)
            {
                Log.WriteLog(LogMsgType.Note, "  {0}", s);
            }

            _dispatchAdapter = dispatchAdapter;
            _createArguments = arguments;
            _ipDiscoveryHelper = ipDiscoveryHelper;
            _stubHelperFactory = stubHelperFactory;
            _showMainWindowAction = showMainWindowAction;
            _showStartupPopupAction = showStartupPopupAction;
            _showCommandToolWindowAction = showCommandToolWindowAction;

            _waitScreenGuard = new WaitScreenGuard(_dispatchAdapter);

            // Flags such as "/langdisk" here and "/devtimeout" below match as substrings of any
            // argument, unlike the exact-match flags in StartMainScreen.
            Localizer.Initialize(!string.IsNullOrEmpty(_createArguments.FirstOrDefault(s => s.Contains("/langdisk"))), deviceType, defaultLocalizerLanguage);

            DevelopmentKeepAliveTimeoutEnabled = !string.IsNullOrEmpty(_createArguments.FirstOrDefault(s => s.Contains("/devtimeout")));

            // With an initial notification the main screen is not started here, and the caller
            // must call StartMainScreen later. If no dispatch adapter was given, the notification
            // is skipped as well.
            if (initialNotificationAction != null)
            {
                if (_dispatchAdapter != null)
                {
                    _dispatchAdapter.Invoke(initialNotificationAction);
                }

            }
            else
            {
                StartMainScreen();
            }
        }

        /// <summary>
        /// Builds the connection for the stored arguments and starts it; the model and main window
        /// follow later, from the Connected state.
        /// </summary>
        public static void StartMainScreen()
        {
            if (_showStartupPopupAction != null && _dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(_showStartupPopupAction);
            }
            // A fresh registrar each time, replacing any earlier one.
            Registrar = new ElvinixValueRegistrar();

            if (!string.IsNullOrEmpty(_createArguments.FirstOrDefault(s => s.Contains("/ip"))))
            {
                string ip = _createArguments.First(s => s.Contains("/ip"));
                ip = ip.Trim();
                string args = ip.Substring(3);
                if (args.Length > 1)
                {
                    RemoteIpAddress = args;
                }
            }

            // These flags use array Contains and must equal an argument exactly. Any one of them
            // turns on simulation; /m selects the megatest configuration and /w the bad weather
            // behaviour.
            bool simulationFlag = _createArguments.Contains("/s");
            bool badWeatherFlag = _createArguments.Contains("/w");
            bool megaTestFlag = _createArguments.Contains("/m");
            bool useSimulation = simulationFlag || badWeatherFlag || megaTestFlag;

            TcpClientFactory tcpClientFactory = new TcpClientFactory();

            TransportClientFactory transportClientFactory = new TransportClientFactory();

            // The TCP proxy is created in every mode. Simulation is only a flag in its
            // configuration, and the stub below is a separate object built on the same transport
            // client factory.
            Proxy = new IpInterfaceProxyTcp.IpInterfaceProxyTcp(tcpClientFactory, transportClientFactory, _ipDiscoveryHelper, _waitScreenGuard);
            ((IpInterfaceProxyTcp.IpInterfaceProxyTcp)Proxy).Configuration.CustomRemoteAddress = RemoteIpAddress;
            ((IpInterfaceProxyTcp.IpInterfaceProxyTcp)Proxy).Configuration.SimulationMode = useSimulation;



            if (useSimulation)
            {
                // The simulator model comes from an embedded XML resource unless an argument
                // containing "/x" names a file: "/xC:\sim.xml" gives "C:\sim.xml" after
                // Substring(2).
                var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(megaTestFlag ? RESOURCE_NAME_MEGATEST_SIMULATOR_CONFIG_XML : RESOURCE_NAME_DEFAULT_SIMULATOR_CONFIG_XML);
                SimModelFactory simModelFactory = null;
                try
                {
                    if (!string.IsNullOrEmpty(_createArguments.FirstOrDefault(s => s.Contains("/x"))))
                    {
                        string ip = _createArguments.First(s => s.Contains("/x"));
                        ip = ip.Trim();
                        string args = ip.Substring(2);
                        if (args.Length > 1)
                        {
                            stream = new FileStream(args, FileMode.Open, FileAccess.Read);
                        }
                    }

                    simModelFactory = new SimModelFactory(new StubXmlParser(stream));
                }
                finally
                {
                    // The stream in hand is closed once the factory is built, and also when
                    // building it throws.
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }

                // Good weather is the default; /w replaces it with the configurable fault
                // behaviour, which also opens its settings UI.
                IStubBehaviourStrategy stubBehaviourStrategy = new GoodWeatherBehaviourStrategy(simModelFactory);
                if (badWeatherFlag)
                {
                    stubBehaviourStrategy = new BadWeatherBehaviour(_dispatchAdapter, simModelFactory, _stubHelperFactory);
                }

                Stub = new global::Stub.StubIpInterfaceProxy(transportClientFactory, stubBehaviourStrategy);
                // The stub is started with no dispatch adapter, while the proxy below gets the UI
                // one.
                Stub.BeginConnect(null);

            }

            // Handlers are attached before connecting so that no state change raised by the
            // connect, including the Connected transition that triggers the configuration read, is
            // missed.
            Proxy.ProxyStateChanged += ProxyStateChanged;
            Proxy.ProxyNotificationOccurred += ProxyProxyNotificationOccurred;
            // An exact "/t" argument leaves the proxy unconnected, so no configuration is read and
            // the main window is not shown by this path.
            if (!_createArguments.Contains("/t"))
            {
                Proxy.BeginConnect(_dispatchAdapter);
            }

            if (_createArguments.Contains("/d") && _showCommandToolWindowAction != null && _dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(_showCommandToolWindowAction);
            }

            // Set even when the proxy was not told to connect.
            IsInitialized = true;
        }

        private static void ProxyProxyNotificationOccurred(object sender, IIpInterfaceProxy.IpProxyNotificationEventArgs e)
        {
            OnProxyNotification(sender, e);
        }

        /// <summary>
        /// Relays to RootNotification subscribers; with none attached, the notification is dropped.
        /// </summary>
        private static void OnProxyNotification(object sender, IIpInterfaceProxy.IpProxyNotificationEventArgs e)
        {
            if (RootNotification != null)
            {
                RootNotification(sender, e);
            }
        }

        private static void ProxyStateChanged(object sender, IIpInterfaceProxy.ValueChangedEventArgs<IIpInterfaceProxy.ProxyState> args)
        {
            // Only Connected does work: each time the proxy reaches it, the user data
            // configuration is requested again. The other known states are ignored, and a value
            // outside the enum throws.
            switch (args.NewValue)
            {
                case IIpInterfaceProxy.ProxyState.Disconnected:
                    break;
                case IIpInterfaceProxy.ProxyState.Connected:
                    Proxy.BeginSendRequest(new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestReadUserDataConfig(), ReadUserDataConfigResponseHandler);
                    break;
                case IIpInterfaceProxy.ProxyState.Initializing:
                    break;
                case IIpInterfaceProxy.ProxyState.Discovering:
                    break;
                case IIpInterfaceProxy.ProxyState.Verifying:
                    break;
                case IIpInterfaceProxy.ProxyState.ConnectionError:
                    break;
                case IIpInterfaceProxy.ProxyState.VersionMismatch:
                    break;
                case IIpInterfaceProxy.ProxyState.Simulation:
                    break;
                case IIpInterfaceProxy.ProxyState.Disconnecting:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public static void Shutdown()
        {
            Log.WriteLog(LogMsgType.Note, "Root shutdown initiated");

            // ShutdownEvent is raised before Destroy so subscribers still find the proxy and model
            // in place.
            if (ShutdownEvent != null)
            {
                ShutdownEvent(null, new EventArgs());
            }

            Destroy();

            // Destroy leaves Model set; it is disposed and cleared only here.
            ModelFactory.Dispose();
            Model = null;

            Log.WriteLog(LogMsgType.Note, "Root shutdown finished");
        }

        public static event EventHandler ShutdownEvent;

        public static void Destroy()
        {
            if (Proxy != null)
            {
                // Handlers are removed before disconnecting so state changes raised during the
                // disconnect no longer reach this class.
                Proxy.ProxyStateChanged -= ProxyStateChanged;
                Proxy.ProxyNotificationOccurred -= ProxyProxyNotificationOccurred;
                Proxy.Disconnect();

                if (Proxy is IDisposable)
                {
                    (Proxy as IDisposable).Dispose();
                }

                Proxy = null;
            }
            if (Stub != null)
            {
                Stub.BeginDisconnect();
                Stub = null;
            }

            Log.Close();

            if (_logWriter != null && _logBuffer != null)
            {
                _logBuffer.Unregister(_logWriter);
                _logWriter = null;
                _logBuffer.Dispose();
                _logBuffer = null;
            }

            // Resetting every stored callback and argument, plus IsInitialized, lets Create start
            // over; Model is left for Shutdown to clear.
            _dispatchAdapter = null;
            _createArguments = null;
            _ipDiscoveryHelper = null;
            _stubHelperFactory = null;
            _showMainWindowAction = null;
            _showStartupPopupAction = null;
            _showCommandToolWindowAction = null;
            _waitScreenGuard = null;
            RemoteIpAddress = string.Empty;

            Registrar = null;
            IsInitialized = false;
        }

        private static void ReadUserDataConfigResponseHandler(IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response)
        {
            // There are three outcomes. A successful response builds the model and opens the main
            // window. A failed response with no XML means the controller has no IP interface, and
            // the app is told to close. Anything else, including a response of another type, is
            // treated as fatal.
            var readUserDataConfigResponse = response as IIpInterfaceProxy.IpProxyResponse.IpProxyResponseReadUserDataConfig;
            if (readUserDataConfigResponse != null && readUserDataConfigResponse.Success)
            {
                string xmlString = readUserDataConfigResponse.ParametersXML;

                // The XML goes through XDocument only to log it in indented form; the model is
                // built from the original string.
                var doc = System.Xml.Linq.XDocument.Parse(xmlString);
                string userTreeDoc = doc.ToString();

                Log.WriteLog(LogMsgType.Note, userTreeDoc);
                try
                {
                    Model = ModelFactory.Create(xmlString);
                }
                catch (Exception e)
                {
                    // Any failure while building the model ends the app through a fatal
                    // notification, and the main window is not shown.
                    Log.WriteLog(LogMsgType.Error, "Error parsing User Data Config XML.");
                    Log.WriteLog(e);
                    NotifyFatalError();
                    return;
                }
            }
            else if (readUserDataConfigResponse != null && !readUserDataConfigResponse.Success && string.IsNullOrEmpty(readUserDataConfigResponse.ParametersXML))
            {
                Log.WriteLog(LogMsgType.Error, "Connected to a system without IP interface");
                if (_dispatchAdapter != null)
                {
                    // The notification is raised on the UI thread with a null sender and CloseApp
                    // set.
                    _dispatchAdapter.Invoke(() =>
                    {
                        var eventArgs = new IIpInterfaceProxy.IpProxyNotificationEventArgs();
                        eventArgs.Error = ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.NoIpInterface;
                        eventArgs.CloseApp = true;
                        OnProxyNotification(null, eventArgs);
                    });
                }
                return;
            }
            else
            {
                Log.WriteLog(LogMsgType.Error, "User Data Config XML could not be read");

                NotifyFatalError();
                return;
            }

            // Reached only after the model was built successfully.
            if (_showMainWindowAction != null && _dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(_showMainWindowAction);
            }
        }
        /// <summary>
        /// Raises a Fatal notification with CloseApp set, on the UI thread; without a dispatch
        /// adapter nothing is raised.
        /// </summary>
        internal static void NotifyFatalError()
        {
            if (_dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(() =>
                {
                    var eventArgs = new IIpInterfaceProxy.IpProxyNotificationEventArgs();
                    eventArgs.Error = ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.Fatal;
                    eventArgs.CloseApp = true;
                    OnProxyNotification(null, eventArgs);
                });
            }
        }

        /// <summary>
        /// Logs, then raises a CommunicationWarning that leaves the app open.
        /// </summary>
        internal static void NotifyCommunicationError()
        {
            Log.WriteLog(LogMsgType.Error, "Communication error.");
            if (_dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(() =>
                {
                    var eventArgs = new IIpInterfaceProxy.IpProxyNotificationEventArgs();
                    eventArgs.Error = ValnoNex.Shared.IIpInterfaceProxy.ErrorEnum.CommunicationWarning;
                    eventArgs.CloseApp = false;
                    OnProxyNotification(null, eventArgs);
                });
            }
        }

        private static void SetTimeResponseCallback(IIpInterfaceProxy.IpProxyResponse.IpProxyResponse response)
        {
            // Only failures act: the error code is logged and a communication warning is raised.
            if (response.Success == false)
            {
                Log.WriteLog(LogMsgType.Error, "Setting the time failed, errorcode: {0}", response.ErrorCode);
                NotifyCommunicationError();
            }
        }

        public static void RemoveAllRootNotificationEventHandlers()
        {
            if (RootNotification != null)
            {
                // GetInvocationList returns a separate array, so removing handlers while looping
                // over it does not disturb the loop.
                foreach (Delegate d in RootNotification.GetInvocationList())
                {
                    RootNotification -= (EventHandler)d;
                }
            }
        }

        /// <summary>
        /// Remote address taken from the /ip argument and copied into the proxy configuration as
        /// CustomRemoteAddress. It is empty by default and after Destroy, and keeps its value when
        /// no /ip argument supplies one.
        /// </summary>
        public static string RemoteIpAddress = string.Empty;
    }
}
