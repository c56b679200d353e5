/*
 * Simulates an IP interface proxy without any network. Connecting, disconnecting and request
 * handling are timed sleeps on thread-pool threads. State changes, responses and notifications are
 * delivered through the IDispatchOnUiThread adapter passed to BeginConnect. BeginConnect must come
 * first, because it stores that adapter and sets IsInitialized, which the other calls check.
 * Location names live in an in-memory dictionary shared by the request work items, and user data
 * configuration is answered from ParameterXMLData.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Threading;
using IIpInterfaceProxy.DispatchAdapter;
using IIpInterfaceProxy.IpProxyRequest;
using ValnoNex.Shared.IIpInterfaceProxy;

#endregion

namespace IIpInterfaceProxy
{
    public class IpInterfaceProxyDummy : IIpInterfaceProxy
    {
        #region Fields

        private ProxyState _state;

        /// <summary>
        /// Returned as xmlData for every user data configuration read; empty until the caller sets
        /// it.
        /// </summary>
        public string ParameterXMLData;

        private IDispatchOnUiThread _dispatchAdapter;

        /// <summary>
        /// Seeded with id 1. ReadName adds missing ids and UpdateName overwrites, both under a lock
        /// because work items can run concurrently.
        /// </summary>
        private Dictionary<uint, string> _dummyLocationNames;

        #endregion Fields

        #region Constructors

        public IpInterfaceProxyDummy()
        {
            ParameterXMLData = string.Empty;

            _dummyLocationNames = new Dictionary<uint, string> { { 1, "Kitchen1" } };
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns immediately. The queued Connect_TS moves the state through Discovering and
        /// Verifying, about 400 ms in total, then to Connected, or reports a connection error if
        /// IsConnectError is set.
        /// </summary>
        public void BeginConnect(IDispatchOnUiThread dispatchAdapter)
        {
            _dispatchAdapter = dispatchAdapter;

            IsInitialized = true;

            State = ProxyState.Disconnected;
            ThreadPool.QueueUserWorkItem(Connect_TS);
        }

        /// <summary>
        /// Runs Disconnect_TS on the caller's thread, so it blocks for about 200 ms; does nothing
        /// before BeginConnect.
        /// </summary>
        public void Disconnect()
        {
            if (IsInitialized)
            {
                Disconnect_TS(null);
            }
        }

        public void BeginDisconnect()
        {
            if (IsInitialized)
            {
                ThreadPool.QueueUserWorkItem(Disconnect_TS);
            }
        }

        /// <summary>
        /// Requests are queued only when initialized and Connected; otherwise they are dropped and
        /// the response handler is never called.
        /// </summary>
        public void BeginSendRequest(IpProxyRequest.IpProxyRequest request, IpProxyResponseHandlerDelegate responseHandlerDelegate)
        {
            if (IsInitialized)
            {
                if (State == ProxyState.Connected)
                {
                    ThreadPool.QueueUserWorkItem(
                        SendRequest_TS,
                        new WorkItem()
                        {
                            Request = request,
                            ResponseDelegate = responseHandlerDelegate
                        });
                }
            }
        }

        private void Connect_TS(object state)
        {
            State = ProxyState.Discovering;
            Thread.Sleep(200);

            State = ProxyState.Verifying;
            Thread.Sleep(200);

            // On a simulated failure the state stays Verifying and only the error notification is
            // raised.
            if (!IsConnectError)
            {
                State = ProxyState.Connected;
            }
            else
            {
                OnErrorOccurred(new ValnoNex.Shared.IIpInterfaceProxy.IpProxyNotification()
                {
                    Error = ErrorEnum.ConnectionError
                });
            }
        }

        private void Disconnect_TS(object state)
        {
            State = ProxyState.Disconnecting;
            Thread.Sleep(200);

            State = ProxyState.Disconnected;
        }

        /// <summary>
        /// Only three request types get a response, each reporting success with error code 0; any
        /// other type completes silently.
        /// </summary>
        private void SendRequest_TS(object state)
        {
            WorkItem workItem = (WorkItem)state;

            if (workItem.Request is IpProxyRequestReadUserDataConfig)
            {
                Thread.Sleep(500);

                var response = new IpProxyResponse.IpProxyResponseReadUserDataConfig(
                    success: true,
                    xmlData: ParameterXMLData,
                    timestamp: DateTime.Now,
                    errorCode: 0
                );

                InvokeResponse(workItem.ResponseDelegate, response);
            }
            else if (workItem.Request is IpProxyRequestReadName)
            {
                var readNameRequest = workItem.Request as IpProxyRequestReadName;

                string name;
                lock (_dummyLocationNames)
                {
                    // An unknown id gets a generated name, so id 7 becomes Room7, and keeps it for
                    // later reads; id 1 reads Kitchen1 until renamed.
                    if (!_dummyLocationNames.ContainsKey(readNameRequest.Id)) 
                        _dummyLocationNames.Add(readNameRequest.Id, "Room" + readNameRequest.Id);
                    name = _dummyLocationNames[readNameRequest.Id];
                }

                var response = new IpProxyResponse.IpProxyResponseReadName(
                    success: true,
                    id: readNameRequest.Id,
                    name: name,
                    errorCode: 0
                    );
                InvokeResponse(workItem.ResponseDelegate, response);
            }
            else if (workItem.Request is IpProxyRequestUpdateName)
            {
                var updateNameRequest = workItem.Request as IpProxyRequestUpdateName;

                lock (_dummyLocationNames)
                {
                    // The indexer adds the id if it was never read before.
                    _dummyLocationNames[updateNameRequest.Id] = updateNameRequest .NewValue;
                }

                var response = new IpProxyResponse.IpProxyResponseBasic(
                    success: true,
                    errorCode: 0
                    );
                InvokeResponse(workItem.ResponseDelegate, response);
            }
        }

        /// <summary>
        /// Invokes the response delegate in a disptached thread.
        /// </summary>
        /// <param name="responseDelegate">The response delegate to invoke.</param>
        /// <param name="response">The parameter to pass to the response delegate during invocation.</param>
        private void InvokeResponse(IpProxyResponseHandlerDelegate responseDelegate, IpProxyResponse.IpProxyResponse response)
        {
            // Without a dispatch adapter the response is dropped; a null handler is skipped on the
            // dispatched thread.
            if (_dispatchAdapter != null)
            {
                _dispatchAdapter.Invoke(
                    delegate
                    {
                        if (responseDelegate != null)
                        {
                            responseDelegate(response);
                        }
                    });
            }
        }

        /// <summary>
        /// Asks the application to close for every error. The event delegate is captured before
        /// dispatching, so handlers added afterwards are not called.
        /// </summary>
        private void OnErrorOccurred(ValnoNex.Shared.IIpInterfaceProxy.IpProxyNotification notification)
        {
            var localEvent = ProxyNotificationOccurred;

            _dispatchAdapter.Invoke(
                delegate
                {
                    if (localEvent != null)
                    {
                        localEvent(this, new IpProxyNotificationEventArgs()
                        {
                            Error = notification.Error,
                            CloseApp = true
                        });
                    }
                });
        }        
    
        #endregion Methods

        #region Events and states

        #region Connect error simulation

        /// <summary>
        /// Set before BeginConnect to make the simulated connect end in a ConnectionError
        /// notification.
        /// </summary>
        public bool IsConnectError { get; set; }

        #endregion Connect error simulation

        #region ProxyStateChanged event

        public event EventHandler<ValueChangedEventArgs<ProxyState>> ProxyStateChanged;

        #endregion ProxyStateChanged event

        #region ProxyNotificationOccured event

        public event EventHandler<IpProxyNotificationEventArgs> ProxyNotificationOccurred;
        #endregion ProxyNotificationOccured event


        public bool IsInitialized { get; private set; }

        public bool IsConnectedToConnectedController { get; private set; }

        public ProxyState State
        {
            get
            {
                return _state;
            }

            // Raises ProxyStateChanged only when the value actually changes and a dispatch adapter
            // exists. The old and new values are captured, so the dispatched handler sees this
            // transition even if the state has moved on.
            private set
            {
                var oldValue = _state;
                _state = value;

                if (oldValue != value)
                {
                    if (_dispatchAdapter != null)
                    {
                        _dispatchAdapter.Invoke(delegate
                        {
                            var localEvent = ProxyStateChanged;

                            if (localEvent != null)
                            {
                                localEvent(this, new ValueChangedEventArgs<ProxyState>(oldValue, value));
                            }
                        });
                    }
                }
            }
        }
        #endregion Events

        #region Internal types

        /// <summary>
        /// Bundles request and handler into the single state object that
        /// ThreadPool.QueueUserWorkItem passes to SendRequest_TS.
        /// </summary>
        private class WorkItem
        {
            public IpProxyRequest.IpProxyRequest Request { get; set; }
            public IpProxyResponseHandlerDelegate ResponseDelegate { get; set; }
        }

        #endregion Internal types
    }

}
