namespace Shared.Model
{
    using System;

    /// <summary>
    /// Signature of StateActionChangedDelegate, fired when there is an update in the state of an action
    /// </summary>
    /// <param name="a">The action of which the State was updated</param>
    public delegate void StateActionChangedDelegate(Action a, uint value1);
}
