/*
 * Resets the values of one action or of all actions to their defaults on the device, one value at
 * a time. It chains the ResetFinished events, so each reset starts only after the previous one has
 * reported. If any reset fails, it rolls back from the failing value down to the first one, again
 * one at a time. The callbacks and the current index are kept in fields, so only one run at a time
 * can be tracked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Shared.Model;
using Shared.NhcRoot;

namespace Shared.ElvinixValues
{
    public class ResetElvinixValueHelper
    {
        private int _current;
        private List<ElvinixValue> _elvinixValues;
        private Action<bool> _finishedAction;
        private Action<int> _updateProgressAction;
        private System.Action _rollBackAction;

        public ResetElvinixValueHelper()
        {
        }

        public void Reset(Shared.Model.Action action, Action<int> updateProgressAction, System.Action rollBackAction, Action<bool> finishedAction)
        {
            _updateProgressAction = updateProgressAction;
            _rollBackAction = rollBackAction;
            _finishedAction = finishedAction;
            // The single action goes through the same sequential path as a full reset.
            Start(new List<Model.Action> { action });
        }

        public void ResetAllActions(Action<int> updateProgressAction, System.Action rollBackAction, Action<bool> finishedAction)
        {
            _updateProgressAction = updateProgressAction;
            _rollBackAction = rollBackAction;
            _finishedAction = finishedAction;
            List<Model.Action> actions = new List<Model.Action>();
            // When there are no locations, the list stays empty and Start reports success at once.
            if (Root.Model.Locations != null)
            {
                if (Root.Model.Locations.DefaultLocation != null)
                {
                    foreach (Model.Action a in Root.Model.Locations.DefaultLocation.Actions)
                    {
                        actions.Add(a);
                    }
                }
                foreach (Location l in Root.Model.Locations.NormalLocations)
                {
                    foreach (Model.Action a in l.Actions)
                    {
                        actions.Add(a);
                    }
                }
            }
            Start(actions);
        }

        private void Start(List<Model.Action> actions)
        {
            _elvinixValues = new List<ElvinixValue>();
            foreach (Model.Action a in actions)
            {
                foreach (ElvinixValue v in a.GetElvinixValues())
                {
                    // Special values are skipped, matching the registrar, since they have no
                    // device data to reset.
                    if (!(v is SpecialValue))
                        _elvinixValues.Add(v);
                }
            }

            if (_elvinixValues.Count == 0)
            {
                // Reports success without touching any value.
                _finishedAction.Invoke(true);
                return;
            }

            _current = 0;
            _elvinixValues[0].ResetFinished += OnElvinixValueReset;
            _elvinixValues[0].ResetValueOnHardware();
        }

        private void OnElvinixValueReset(ElvinixValue elvinixValue, bool success)
        {
            // Unsubscribing first keeps each value from calling back into a later run.
            elvinixValue.ResetFinished -= OnElvinixValueReset;
            if (success)
            {
                _current++;
                // Integer percentage. With 3 values, the successes report 33, 66 and 100.
                _updateProgressAction.Invoke(_current * 100 / _elvinixValues.Count);
                if (_current < _elvinixValues.Count)
                {
                    _elvinixValues[_current].ResetFinished += OnElvinixValueReset;
                    _elvinixValues[_current].ResetValueOnHardware();
                    return;
                }

                foreach (ElvinixValue n in _elvinixValues)
                {
                    // Local copies change to the defaults only after every device reset has
                    // succeeded.
                    n.SetToDefaultLocal();
                }
                _finishedAction.Invoke(true);
                return;
            }

            // Rollback starts with the value whose reset failed, then moves down toward index 0.
            _rollBackAction.Invoke();
            _elvinixValues[_current].RollbackFinished += OnRollbackFinished;
            _elvinixValues[_current].RollBack();
        }

        private void OnRollbackFinished(ElvinixValue elvinixValue, bool success)
        {
            elvinixValue.RollbackFinished -= OnRollbackFinished;
            if (success)
            {
                // Progress is reported before the decrement. With 4 values and a failure at index
                // 2, it reports 50, 25 and 0 as indexes 2, 1 and 0 roll back.
                _updateProgressAction.Invoke(_current * 100 / _elvinixValues.Count);
                _current--;
                if (_current >= 0)
                {
                    _elvinixValues[_current].RollbackFinished += OnRollbackFinished;
                    _elvinixValues[_current].RollBack();
                }
                else
                {
                    // A full rollback still counts as a failed reset.
                    _finishedAction.Invoke(false);
                }
            }
            else
            {
                // Stops at the first rollback that fails, leaving any lower indexes as they are.
                _finishedAction.Invoke(false);
            }
        }
    }
}
