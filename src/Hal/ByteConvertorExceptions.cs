/*
 * Defines two exceptions for byte-width conversion errors, each built on the shared exception base
 * with its own id. One reports a number too large for the given byte count. The other reports a
 * source byte array longer than the target allows. Each stores its constructor arguments in
 * read-only properties, and ToString turns them into the message.
 */
using Backbone.Utilities.NhcExceptions;

namespace Hal
{
    public class IllegalValueLengthException : NhcException
    {
        public IllegalValueLengthException(long number, int numberOfBytes)
            : base(NhcExceptionId.IllegalValueLength)
        {
            Number = number;
            NumberOfBytes = numberOfBytes;
        }

        public long Number { get; private set; }
        public int NumberOfBytes { get; private set; }

        /// <summary>
        /// The message is built from the stored properties, so it always matches the values passed
        /// to the constructor.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Can not represent value {0} with only {1} bytes.", Number, NumberOfBytes);
        }
    }

    public class IllegalByteArrayLengthException : NhcException
    {
        public IllegalByteArrayLengthException(int numberOfBytes, int maxNumberOfBytes)
            : base(NhcExceptionId.IllegalByteArrayLength)
        {
            NumberOfBytes = numberOfBytes;
            MaxNumberOfBytes = maxNumberOfBytes;
        }

        public int NumberOfBytes { get; private set; }

        public int MaxNumberOfBytes { get; private set; }

        public override string ToString()
        {
            return string.Format("Cannot convert a {0} byte source value to a {1} byte target.", NumberOfBytes, MaxNumberOfBytes);
        }
    }
}
