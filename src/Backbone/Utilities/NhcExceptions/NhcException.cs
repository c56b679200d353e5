/*
 * Defines the application's exception types, each a subclass of NhcException that passes a fixed
 * NhcExceptionId to the base constructor and stores its details in string properties. Each
 * subclass overrides ToString to build a readable text, and the base Message property returns that
 * same text, so callers reading Message get the subclass wording. The base Parameters property
 * uses reflection to collect every public instance property marked with PublishAsParameter,
 * pairing its name with its current value. Adding a detail property to a new exception therefore
 * makes it appear in Parameters only if it carries that attribute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Backbone.Utilities.NhcExceptions
{
    /// <summary>
    /// The cloned object does not have a parameterless constructor.
    /// </summary>
    public class CloneNeedsParameterlessConstructorException : NhcException
    {
        /// <summary>
        /// sourceType must not be null, because its Name is read here and only the short type name
        /// is kept.
        /// </summary>
        public CloneNeedsParameterlessConstructorException(Type sourceType)
            : base(NhcExceptionId.CloneNeedsParameterlessConstructor)
        {
            SourceType = sourceType.Name;
        }
        /// <summary>
        /// The attribute makes SourceType appear in Parameters under the key "SourceType".
        /// </summary>
        [PublishAsParameter]
        public string SourceType { get; private set; }

        public override string ToString()
        {
            return string.Format("Cannot clone object because its class doesn't have a parameterless constructor. (type = {0})", SourceType);
        }
    }

    /// <summary>
    /// NhcException thrown when a communication error happens during an addressing process.
    /// </summary>
    public class CommunicationErrorDuringAddressingException : NhcException
    {
        /// <summary>
        /// The message is stored as given, so a null message prints as an empty gap after the colon
        /// in ToString.
        /// </summary>
        public CommunicationErrorDuringAddressingException(string message) : base(NhcExceptionId.CommunicationErrorDuringAddressing)
        {
            InnerMessage = message;
        }

        [PublishAsParameter]
        public string InnerMessage { get; private set; }
        public override string ToString()
        {
            return string.Format("Error while communicating with the controller during addressing: {0}", InnerMessage);
        }
    }

    public class CommunicationErrorDuringBusScanException : NhcException
    {
        public CommunicationErrorDuringBusScanException(string message) : base(NhcExceptionId.CommunicationErrorDuringBusScan)
        {
            InnerMessage = message;
        }
        /// <summary>
        /// Carries the attribute, so Parameters yields one pair, ("InnerMessage", message).
        /// </summary>
        [PublishAsParameter]
        public string InnerMessage { get; private set; }

        public override string ToString()
        {
            return string.Format("Error while communicating with the controller during system scan: {0}", InnerMessage);
        }
    }

    public class CommunicationErrorDuringBusUpgradeException : NhcException
    {
        public CommunicationErrorDuringBusUpgradeException(string message) : base(NhcExceptionId.CommunicationErrorDuringBusUpgrade)
        {
            InnerMessage = message;
        }
        [PublishAsParameter]
        public string InnerMessage { get; private set; }

        public override string ToString()
        {
            return string.Format("Error while communicating with the controller during system upgrade: {0}", InnerMessage);
        }
    }

    public class CommunicationErrorDuringLoadFromControllerException : NhcException
    {
        /// <summary>
        /// Shares the InnerMessage pattern of the other communication exceptions; only the Id and
        /// the wording in ToString differ.
        /// </summary>
        public CommunicationErrorDuringLoadFromControllerException(string message) : base(NhcExceptionId.CommunicationErrorDuringLoadFromController)
        {
            InnerMessage = message;
        }
        [PublishAsParameter]
        public string InnerMessage { get; private set; }

        public override string ToString()
        {
            return string.Format("Error while communicating with the controller during download: {0}", InnerMessage);
        }
    }

    public class CommunicationErrorDuringUploadException : NhcException
    {
        public CommunicationErrorDuringUploadException(string message) : base(NhcExceptionId.CommunicationErrorDuringUpload)
        {
            InnerMessage = message;
        }

        [PublishAsParameter]
        public string InnerMessage { get; private set; }
        public override string ToString()
        {
            return string.Format("Error while communicating with the controller during upload: {0}", InnerMessage);
        }
    }

    /// <summary>
    /// NhcException thrown when an illegal operation is attempted.
    /// </summary>
    public class IllegalOperationException : NhcException
    {
        public IllegalOperationException(string error) : base(NhcExceptionId.IllegalOperation)
        {
            Error = error;
        }

        /// <summary>
        /// Error has no PublishAsParameter attribute, so Parameters yields nothing for this
        /// exception and the text appears only through ToString and Message.
        /// </summary>
        public string Error { get; private set; }
        public override string ToString()
        {
            return string.Format("Illegal operation: {0}.", Error);
        }
    }

    /// <summary>
    /// NhcException thrown when internal software error happens.
    /// </summary>
    public class InternalErrorException : NhcException
    {
        public InternalErrorException(string message, params object[] parameters)
            : base(NhcExceptionId.InternalError)
        {
            // message is used as a composite format string, so stray braces that do not match the
            // parameters make string.Format throw a FormatException. For example, ("Bad value
            // {0}", 5) gives "Internal error: Bad value 5".
            InnerMessage = string.Format(message, parameters);
        }

        [PublishAsParameter]
        public string InnerMessage { get; private set; }

        public override string ToString()
        {
            return string.Format("Internal error: {0}", InnerMessage);
        }
    }

    /// <summary>
    /// No or wrong target given to CopyPropertiesFrom.
    /// </summary>
    public class InvalidCopyPropertiesTargetException : NhcException
    {
        public InvalidCopyPropertiesTargetException(Type sourceType, Type targetType)
            : base(NhcExceptionId.InvalidTarget)
        {
            SourceType = sourceType.Name;
            // Only targetType may be null and is then shown as the text "null"; sourceType is
            // always dereferenced.
            TargetType = targetType == null ? "null" : targetType.Name;
        }
        [PublishAsParameter]
        public string SourceType { get; private set; }
        [PublishAsParameter]
        public string TargetType { get; private set; }
        public override string ToString()
        {
            return string.Format("Cannot copy properties to given target. (SourceType = {0}, TargetType = {1})", SourceType, TargetType);
        }
    }

    /// <summary>
    /// Base class for exceptions.
    /// </summary>
    public class NhcException : ApplicationException
    {
        /// <summary>
        /// Protected, so only subclasses can create an NhcException, and each one has to supply its
        /// Id.
        /// </summary>
        protected NhcException(NhcExceptionId id) { Id = id; }
        /// <summary>
        /// Exception ID.
        /// </summary>
        public NhcExceptionId Id { get; private set; }
        /// <summary>
        /// Exception message.
        /// </summary>
        public override string ToString()
        {
            // Fallback text for subclasses that do not override ToString; Id prints as its enum
            // member name.
            return string.Format("Encountered exception of type '{0}'.", Id);
        }

        /// <summary>
        /// Exception message.
        /// </summary>
        public override string Message { get { return ToString(); } }

        /// <summary>
        /// List of parameters which are present in the exception.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> Parameters
        {
            // The getter is an iterator, so the reflection below runs lazily and again on every
            // enumeration, reading values at that moment.
            get
            {
                // Fetch all public instance properties in this Exception
                PropertyInfo[] propertyInfos = GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                // Filter to properties decorated with PublishAsParameter
                IEnumerable<PropertyInfo> decoratedProperties = propertyInfos.Where(pi => pi.GetCustomAttributes(typeof(PublishAsParameterAttribute), true).Any());
                // GetProperties also returns inherited public properties, and inherit true lets
                // the attribute be found on overridden properties, so decorated members from base
                // classes are included too.
                foreach (var pi in decoratedProperties)
                {
                    // The empty index array reads a plain property. For example, a
                    // CommunicationErrorDuringUploadException("timeout") yields the pair
                    // ("InnerMessage", "timeout").
                    object value = pi.GetValue(this, new object[] { });
                    yield return new KeyValuePair<string, object>(pi.Name, value);
                }
            }
        }
    }
}
