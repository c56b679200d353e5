/*
 * Indexes ElvinixValue objects by id and by action id, and keeps Action objects by their ElvinixId
 * string so that their state can be refreshed from the device. The two value dictionaries are
 * guarded by _locker, while _actionRegistry is locked on itself. UpdateActionStateValues asks the
 * proxy for the list of actions. Its callback turns each returned decimal id into hexadecimal and
 * passes the three values to the matching registered action.
 */
using System.Collections.Generic;
using System.Linq;
using IIpInterfaceProxy.IpProxyResponse;
using ValnoNex.Utilities;
using ValnoNex.Utilities.Logging;
using Shared.Model;
using Shared.NhcRoot;

namespace Shared.ElvinixValues
{
    public class ElvinixValueRegistrar
    {
        /// <summary>
        /// If two objects share an id, only the first one registered is kept here. Later ones reach
        /// only the per-action lists.
        /// </summary>
        private readonly Dictionary<uint, ElvinixValue> _elvinixValueRegistry = new Dictionary<uint, ElvinixValue>();
        /// <summary>
        /// Holds one list per action id, in registration order. The same value can appear more than
        /// once if it is registered more than once.
        /// </summary>
        private readonly Dictionary<string, List<ElvinixValue>> _oldActionRegistry = new Dictionary<string, List<ElvinixValue>>();
        private readonly Dictionary<string, Action> _actionRegistry = new Dictionary<string, Action>();
        private readonly object _locker = new object();

        public ElvinixValueRegistrar()
        {
        }

        public bool IsRegistered(uint elvinixValueId)
        {
            lock (_locker)
            {
                return _elvinixValueRegistry.ContainsKey(elvinixValueId);
            }
        }

        public void Register(ElvinixValue elvinixValue, string actionId)
        {
            // Special values are never indexed, so lookups and BeginInitializeElvinixValues never
            // see them.
            if (elvinixValue is SpecialValue)
                return;
            lock (_locker)
            {
                if (!_elvinixValueRegistry.ContainsKey(elvinixValue.ElvinixId))
                {
                    _elvinixValueRegistry.Add(elvinixValue.ElvinixId, elvinixValue);
                }
                if (!_oldActionRegistry.ContainsKey(actionId))
                {
                    _oldActionRegistry.Add(actionId, new List<ElvinixValue>());
                }
                _oldActionRegistry[actionId].Add(elvinixValue);
            }
        }

        public void Register(IEnumerable<ElvinixValue> elvinixValues, string actionId)
        {
            foreach (var elvinixValue in elvinixValues)
            {
                Register(elvinixValue, actionId);
            }
        }

        public ElvinixValue GetElvinixValue(uint elvinixValueId)
        {
            lock (_locker)
            {
                return _elvinixValueRegistry.ContainsKey(elvinixValueId) ? _elvinixValueRegistry[elvinixValueId] : null;
            }
        }

        public IEnumerable<ElvinixValue> GetElvinixValues()
        {
            lock (_locker)
            {
                // Returns the dictionary's own Values collection rather than a snapshot taken
                // under the lock.
                return _elvinixValueRegistry.Values;
            }
        }

        public List<ElvinixValue> GetElvinixValues(string actionId)
        {
            lock (_locker)
            {
                // An unknown action id gives a new empty list that is not stored, so adding to it
                // changes nothing here.
                return _oldActionRegistry.ContainsKey(actionId) ? _oldActionRegistry[actionId] : new List<ElvinixValue>();
            }
        }

        /// <summary>
        /// Only starts reads for values not yet initialized. The results come later through each
        /// value's callback.
        /// </summary>
        public void BeginInitializeElvinixValues(string actionId)
        {
            foreach (ElvinixValue elvinixValue in GetElvinixValues(actionId))
            {
                if (!elvinixValue.IsInitialized)
                    elvinixValue.BeginInitialize();
            }
        }

        internal void RegisterAction(Action a)
        {
            lock (_actionRegistry)
            {
                // Actions with a null or empty id are skipped. A second action with the same id
                // makes Dictionary.Add throw.
                if (!string.IsNullOrEmpty(a.ElvinixId))
                {
                    _actionRegistry.Add(a.ElvinixId, a);
                }
            }
        }

        internal void UpdateActionStateValues()
        {
            // The reply is handled asynchronously in ListActionsResponseCallback.
            Root.Proxy.BeginSendRequest(new IIpInterfaceProxy.IpProxyRequest.IpProxyRequestListActions(), ListActionsResponseCallback);
        }

        private void ListActionsResponseCallback(IpProxyResponse response)
        {
            IpProxyResponseListActions lsResponse = response as IpProxyResponseListActions;
            if (lsResponse != null)
            {
                // A failed reply of the right type is dropped without a log entry. Only a reply of
                // the wrong type is logged below.
                if (lsResponse.Success)
                {
                    foreach (IIpInterfaceProxy.NhcMessages.NhcCommandResponseListActionsData data in lsResponse.Data)
                    {
                        // Response ids are decimal and are matched against the upper-cased
                        // ElvinixId, so registered ids must be hexadecimal strings in the same
                        // format.
                        string dataIdHexFormat = NumeralHelper.ConvertDecimalToHexadecimalString(data.Id);
                        // The first action whose upper-cased id matches wins. Returned data with
                        // no matching action is ignored.
                        var action = _actionRegistry.Values.FirstOrDefault(a => a.ElvinixId.ToUpper().Equals(dataIdHexFormat));
                        action?.UpdateStateValueCallback(data.Value1, data.Value2, data.Value3);
                    }
                }
            }
            else
            {
                Log.WriteLog(LogMsgType.Error, "list actions got response of unexpected type");
            }
        }
    }
}
