/*
 * Keeps a local copy of one fixed-length value stored on the device under ElvinixId, and keeps it
 * in step with the device through asynchronous requests on Root.Proxy. Subclasses turn their own
 * field into bytes and back through AssignFromDTO and ToDTO, and this class does the read, write,
 * reset and rollback requests. A read fills the value and sets IsInitialized. A write sends the
 * current local value and raises ValueChanged. A reset writes DefaultValue, reading the value
 * first if it has not been read yet, and reports through ResetFinished, while RollBack reports
 * through RollbackFinished. Failed replies are logged or passed to Root.NotifyCommunicationError
 * or Root.NotifyFatalError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IIpInterfaceProxy.IpProxyRequest;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities.Logging;
using Shared.NhcRoot;

namespace Shared.ElvinixValues
{
    public abstract class ElvinixValue
    {
        /// <summary>
        /// Implementations should only set the backing field. The base class raises ValueChanged
        /// itself after calling this, and subclasses may throw when the byte is out of range.
        /// </summary>
        protected abstract void AssignFromDTO(IIpInterfaceProxy.UserDataDTO dto);

        /// <summary>
        /// Builds the bytes from the current local value. BeginWriteValueToProxy expects exactly
        /// ByteLength bytes and reports a fatal error otherwise.
        /// </summary>
        protected abstract IIpInterfaceProxy.UserDataDTO ToDTO();

        protected ElvinixValue()
        {
        }

        public uint ElvinixId { get; protected set; }

        public ElvinixValueTypeEnum ElvinixValueType { get; protected set; }

        public event ElvinixValueChangeDelegate ValueChanged;
        public event ElvinixValueResetDelegate ResetFinished;
        public event ElvinixValueResetDelegate RollbackFinished;

        /// <summary>
        /// Used both as the length asked for in reads and writes and as the size that replies and
        /// defaults must match.
        /// </summary>
        protected uint ByteLength { get; set; }

        /// <summary>
        /// Stays null when the parameter had no default, and then ResetValueOnHardware reports
        /// failure.
        /// </summary>
        protected byte[] DefaultValue { get; set; }

        public bool IsInitialized { get; protected set; }

        /// <summary>
        /// The reply is handled in ReadUserDataCallback, which sets IsInitialized only on success.
        /// </summary>
        public virtual void BeginInitialize()
        {
            IpProxyRequestReadUserData req = new IpProxyRequestReadUserData() { Id = ElvinixId, Length = ByteLength };
            Root.Proxy.BeginSendRequest(req, ReadUserDataCallback);
        }

        protected virtual void OnWriteValueSuccess()
        {
        }

        public virtual void RollBack()
        {
            var dto = ToDTO();
            // Nothing is sent when there is no default or the local value already equals it.
            // Success is reported at once.
            if (DefaultValue == null || DefaultValue.SequenceEqual(dto.DataBytes))
            {
                if (RollbackFinished != null)
                    RollbackFinished(this, true);
                return;
            }

            if (Root.Proxy == null)
            {
                RaiseRollBackFinishedEvent(false);
                return;
            }

            // Writes the current local value back to the device, so the device again holds what
            // this object has locally.
            IpProxyRequestUpdateUserData req = new IpProxyRequestUpdateUserData() { Id = ElvinixId, Length = ByteLength, NewValue = dto };
            Root.Proxy?.BeginSendRequest(req, RollbackCallback);
        }

        protected void RollbackCallback(IpProxyResponse response)
        {
            if (!response.Success)
            {
                Log.WriteLog(LogMsgType.Error, "Parameter value rollback failed for id={0}, error code={1}", ElvinixId, response.ErrorCode);
            }
            RaiseRollBackFinishedEvent(response.Success);
        }

        /// <summary>
        /// Changes only the local value, with no device request. It copies DefaultValue so the
        /// field is not shared with the subclass, and it needs DefaultValue to be non-null.
        /// </summary>
        public virtual void SetToDefaultLocal()
        {
            byte[] bytes = new byte[DefaultValue.Length];
            DefaultValue.CopyTo(bytes, 0);
            AssignFromDTO(new IIpInterfaceProxy.UserDataDTO() { DataBytes = bytes, ParameterId = ElvinixId });
            OnValueChanged();
        }

        /// <summary>
        /// The checks run in this order: the default exists, its length matches ByteLength, the
        /// value is initialized, the value already equals the default, and the proxy is present.
        /// For example, with ByteLength 1 and a 2-byte default, it logs the error and reports
        /// false.
        /// </summary>
        public virtual void ResetValueOnHardware()
        {
            if (DefaultValue == null)
            {
                Log.WriteLog(LogMsgType.Error, "Parameter value reset failed for id={0}, default value is null", ElvinixId);
                RaiseResetFinishedEvent(false);
                return;
            }

            if (DefaultValue.Length != ByteLength)
            {
                Log.WriteLog(LogMsgType.Error, "Parameter value reset failed for id={0}, default value's length is {1}, but expected {2}", ElvinixId, DefaultValue.Length, ByteLength);
                RaiseResetFinishedEvent(false);
                return;
            }

            if (!IsInitialized)
            {
                // The device value must be read before the comparison below. InitAndReset calls
                // back into this method after the read.
                InitAndReset();
                return;
            }

            var dto = ToDTO();
            // The device already holds the default, so the write is skipped and success is
            // reported.
            if (DefaultValue.SequenceEqual(dto.DataBytes))
            {
                RaiseResetFinishedEvent(true);
                return;
            }

            if (Root.Proxy == null)
            {
                RaiseResetFinishedEvent(false);
                return;
            }

            var dtoReset = new IIpInterfaceProxy.UserDataDTO() { DataBytes = DefaultValue, ParameterId = ElvinixId };
            IpProxyRequestUpdateUserData reset = new IpProxyRequestUpdateUserData() { Id = ElvinixId, Length = ByteLength, NewValue = dtoReset };
            Root.Proxy?.BeginSendRequest(reset, ResetDataCallback);
        }

        /// <summary>
        /// After a successful read, IsInitialized is true, so the second call to
        /// ResetValueOnHardware goes on to the compare-and-write steps instead of coming back here.
        /// </summary>
        protected virtual void InitAndReset()
        {
            if (Root.Proxy == null)
            {
                RaiseResetFinishedEvent(false);
                return;
            }

            IpProxyRequestReadUserData req = new IpProxyRequestReadUserData() { Id = ElvinixId, Length = ByteLength };
            Root.Proxy?.BeginSendRequest(req, (response) =>
            {
                if (response.Success)
                {
                    IIpInterfaceProxy.UserDataDTO dto = ((IpProxyResponseReadUserData)response).Value;
                    AssignFromDTO(dto);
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

        private void ResetDataCallback(IpProxyResponse response)
        {
            // ResetFinished is raised only for replies of this type. A reply of any other type
            // raises no event.
            if (response is IpProxyResponseBasic)
            {
                if (!response.Success)
                {
                    Log.WriteLog(LogMsgType.Error, "Parameter value reset failed for id={0}, error code={1}", ElvinixId, response.ErrorCode);
                }
                RaiseResetFinishedEvent(response.Success);
            }
        }

        /// <summary>
        /// Raised on the caller's thread, which for replies is the thread the proxy callback runs
        /// on.
        /// </summary>
        protected void RaiseResetFinishedEvent(bool success)
        {
            if (ResetFinished != null)
                ResetFinished(this, success);
        }

        protected void RaiseRollBackFinishedEvent(bool success)
        {
            if (RollbackFinished != null)
                RollbackFinished(this, success);
        }

        /// <summary>
        /// ValueChanged is raised right after the request is sent, without waiting for the reply.
        /// The outcome arrives later in UpdateUserDataCallback.
        /// </summary>
        protected virtual void BeginWriteValueToProxy()
        {
            IIpInterfaceProxy.UserDataDTO dto = ToDTO();
            if (dto.DataBytes.Length != ByteLength)
            {
                Log.WriteLog(LogMsgType.Error, "dto.DataBytes.Length != ByteLength");
                Root.NotifyFatalError();
            }
            IpProxyRequestUpdateUserData req = new IpProxyRequestUpdateUserData()
                                               {Id = ElvinixId, Length = ByteLength, NewValue = dto};
            Root.Proxy?.BeginSendRequest(req, UpdateUserDataCallback);
            OnValueChanged();
        }

        protected void OnValueChanged()
        {
            ValueChanged?.Invoke(this);
        }

        private void ReadUserDataCallback(IpProxyResponse response)
        {
            // A null reply, a reply of the wrong type, a failed reply, or a reply for another id
            // are all treated the same way, as a communication error.
            if (response == null || !(response is IpProxyResponseReadUserData) || !response.Success ||
                ElvinixId != ((IpProxyResponseReadUserData) response).Id)
            {
                Root.NotifyCommunicationError();
                return;
            }

            var dto = ((IpProxyResponseReadUserData)response).Value;
            // A reply with the wrong number of bytes is fatal and is never assigned.
            if (dto.DataBytes.Length != ByteLength)
            {
                Log.WriteLog(LogMsgType.Error, "dto.DataBytes.Length != ByteLength");
                Root.NotifyFatalError();
                return;
            }

            AssignFromDTO(dto);
            IsInitialized = true;
            OnValueChanged();
        }

        /// <summary>
        /// On failure the local value keeps what was set before the write. Only the error is
        /// reported.
        /// </summary>
        private void UpdateUserDataCallback(IpProxyResponse response)
        {
            if (response == null || !(response is IpProxyResponseBasic))
            {
                Root.NotifyCommunicationError();
                return;
            }

            if (response.Success)
            {
                OnWriteValueSuccess();
                return;
            }

            Log.WriteLog(LogMsgType.Error, "Parameter value update failed for id={0}, error code={1}", ElvinixId, response.ErrorCode);
            Root.NotifyCommunicationError();
        }
    }
}
