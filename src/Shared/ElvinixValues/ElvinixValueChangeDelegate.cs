namespace Shared.ElvinixValues
{
    using System;

    /// <summary>
    /// Delegate signature for ElvinixValueChangeDelegate
    /// </summary>
    /// <param name="sender">The sender of the event</param>
    public delegate void ElvinixValueChangeDelegate(ElvinixValue sender);
}
