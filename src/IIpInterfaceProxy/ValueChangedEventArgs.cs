using System;

namespace IIpInterfaceProxy
{
    /// <summary>
    /// EventArgs subclass that wraps values of type T into a new EventArgs type
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValueChangedEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Fields are readonly so handlers cannot alter the values seen by later subscribers.
        /// </summary>
        public readonly T LastValue;
        public readonly T NewValue;
        /// <summary>
        /// Null when the change carries no error code.
        /// </summary>
        public readonly uint? ErrorCode;

        public ValueChangedEventArgs(T lastValue, T newValue, uint? errorCode = null)
        {
            this.LastValue = lastValue;
            this.NewValue = newValue;
            this.ErrorCode = errorCode;
        }

    }
}
