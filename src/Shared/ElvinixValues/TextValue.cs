/*
 * Holds an actuator's name and keeps it in step with the proxy through name read and name update
 * requests, not through the byte-based user data path, which is why ToDTO throws and AssignFromDTO
 * does nothing. BeginInitialize asks for the current name, and the Text setter sends a new name at
 * once. A hardware reset first reads the name if no read has succeeded yet. It then sends the
 * default only when it differs from the current text, and reports the outcome through the
 * reset-finished event.
 */
using System;
using System.Text;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities.Logging;
using Shared.Model;
using IIpInterfaceProxy;
using IpProxyResponseReadName = IIpInterfaceProxy.IpProxyResponse.IpProxyResponseReadName;

namespace Shared.ElvinixValues
{
    /// <summary>
    /// Represents a text (f.ex to set the name of an actuator)
    /// </summary>
    public class TextValue : ElvinixValue
    {
        // The textvalue should not contain more than 108 UTF8 chars
        private const uint MAX_UTF8_BYTE = 108;

        // This defines the string value
        private string _text;

        /// <summary>
        /// The default is kept as the raw parameter string rather than Base64-decoded as the
        /// byte-based values do. It stays empty when the parameter has no usable default.
        /// </summary>
        private readonly string _defaultValue = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextValue"/> class
        /// </summary>
        /// <param name="p">The parameter this value is based on</param>
        public TextValue(Parameter p)
        {
            ElvinixId = p.Id;
            ElvinixValueType = ElvinixValueTypeEnum.Text;
            _text = string.Empty;

            if (!string.IsNullOrWhiteSpace(p.DefaultValue))
            {
                _defaultValue = p.DefaultValue;
            }
        }

        /// <summary>Gets or sets the text</summary>
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                // Null is turned into an empty string, so the UTF-8 byte count in
                // BeginWriteValueToProxy does not receive null from this setter.
                _text = value ?? string.Empty;
                BeginWriteValueToProxy();
            }
        }

        public override void BeginInitialize()
        {
            // Without a proxy no request is sent and IsInitialized is left as it was, so a later
            // reset still goes through InitAndReset if no read has succeeded.
            if (NhcRoot.Root.Proxy != null)
            {
                NhcRoot.Root.Proxy.BeginSendRequest(
                    new IpProxyRequestReadName()
                    {
                        Id = ElvinixId
                    },
                    ReadNameResponseCallback);
            }
        }

        /// <summary>
        /// This callback function is called when reading action name
        /// </summary>
        /// <param name="response"></param>
        private void ReadNameResponseCallback(IpProxyResponse response)
        {
            if (response.Success)
            {
                // A successful response of another type still marks the value initialized and
                // raises the change event, keeping the text it had.
                var readNameResponse = response as IpProxyResponseReadName;
                if (readNameResponse != null)
                {
                    _text = readNameResponse.Name;
                }
                IsInitialized = true;
                OnValueChanged();
            }
            else
            {
                // On failure the text and IsInitialized are left untouched.
                NhcRoot.Root.NotifyCommunicationError();
            }
        }

        protected override void BeginWriteValueToProxy()
        {
            // The limit counts UTF-8 bytes, not characters: 54 two-byte characters such as é
            // already reach 108. Going over it is logged and reported as a fatal error.
            if (Encoding.UTF8.GetByteCount(_text) > MAX_UTF8_BYTE)
            {
                Log.WriteLog(LogMsgType.Error, "text value id={0} is more than {1} UTF8 bytes", ElvinixId, MAX_UTF8_BYTE);
                NhcRoot.Root.NotifyFatalError();
            }
            // The name is sent as it stands; only a failed response is acted on, in
            // UpdateNameResponseCallback.
            if (NhcRoot.Root.Proxy != null)
            {
                NhcRoot.Root.Proxy.BeginSendRequest(
                    new IpProxyRequestUpdateName()
                    {
                        Id = ElvinixId,
                        NewValue = _text
                    },
                    UpdateNameResponseCallback);
            }
        }

        private void UpdateNameResponseCallback(IpProxyResponse response)
        {
            if (!response.Success)
            {
                Log.WriteLog(LogMsgType.Error, "Parameter value update failed for id={0}, error code={1}", ElvinixId, response.ErrorCode);
                NhcRoot.Root.NotifyCommunicationError();
            }
        }

        public override void ResetValueOnHardware()
        {
            if (_defaultValue == null)
            {
                Log.WriteLog(LogMsgType.Error, "Parameter value reset failed for id={0}, default value is null", ElvinixId);
                RaiseResetFinishedEvent(false);
                return;
            }

            // Before a first successful read the current name is unknown, so InitAndReset reads it
            // and then calls back into this method. Because IsInitialized is set to true first,
            // that second call takes the else branch instead of looping.
            if (!IsInitialized)
            {
                InitAndReset();
            }
            else
            {
                if (_defaultValue.Equals(_text))             //Default value = Current value
                {
                    RaiseResetFinishedEvent(true);
                    return;
                }

                if (NhcRoot.Root.Proxy == null)
                {
                    RaiseResetFinishedEvent(false);
                    return;
                }

                // Sends the default name; ResetTextValueCallback turns the response into the
                // reset-finished result.
                NhcRoot.Root.Proxy.BeginSendRequest(
                    new IpProxyRequestUpdateName
                    {
                        Id = ElvinixId,
                        NewValue = _defaultValue
                    },
                    ResetTextValueCallback);
            }
        }
      
        protected override void InitAndReset()
        {
            if (NhcRoot.Root.Proxy != null)
            {
                // Every path here ends in one reset-finished event: the failure branch raises it
                // directly, and the success branch raises it through the nested
                // ResetValueOnHardware call.
                NhcRoot.Root.Proxy.BeginSendRequest(
                    new IpProxyRequestReadName()
                    {
                        Id = ElvinixId
                    },
                    response =>
                    {
                        if (response.Success)
                        {
                            // The name read back is stored so the comparison that follows uses it.
                            var readNameResponse = response as IpProxyResponseReadName;
                            if (readNameResponse != null)
                            {
                                _text = readNameResponse.Name;
                            }
                            IsInitialized = true;
                            ResetValueOnHardware();
                        }
                        else
                        {
                            Log.WriteLog(LogMsgType.Error, "Parameter value reset failed for id={0}, failed when trying to initialize", ElvinixId);
                            RaiseResetFinishedEvent(false);
                        }
                    });
            }
            else
            {
                RaiseResetFinishedEvent(false);
            }
        }

        private void ResetTextValueCallback(IpProxyResponse response)
        {
            if (!response.Success)
            {
                Log.WriteLog(LogMsgType.Error, "Parameter value reset failed for id={0}, error code={1}", ElvinixId, response.ErrorCode);
            }
            RaiseResetFinishedEvent(response.Success);
        }

        public override void SetToDefaultLocal()
        {
            // Changes only the local text and notifies listeners; nothing is sent to the proxy.
            _text = _defaultValue;
            OnValueChanged();
        }

        public override void RollBack()
        {
            // If the text already equals the default, the rollback finishes at once with success.
            // Otherwise the current text, not the default, is sent with RollbackCallback as the
            // handler.
            if (_defaultValue.Equals(_text))             //Default value = Current value
            {
                RaiseRollBackFinishedEvent(true);
                return;
            }

            if (NhcRoot.Root.Proxy != null)
            {
                NhcRoot.Root.Proxy.BeginSendRequest(
                    new IpProxyRequestUpdateName()
                    {
                        Id = ElvinixId,
                        NewValue = _text
                    },
                    RollbackCallback);
            }
            else
            {
                RaiseRollBackFinishedEvent(false);
            }
        }

        protected override void AssignFromDTO(UserDataDTO dto)
        {
            //// we don't need to do nothing here as the proxy and the root control the text value
        }

        protected override UserDataDTO ToDTO()
        {
            // Text never travels as user data bytes; BeginWriteValueToProxy is overridden so that
            // writes use the name update request instead.
            throw new NotSupportedException("A text value is not transferred as user data");
        }
    }
}
