using System.Xml.Serialization;

namespace Shared.Model.Infra
{
    /// <summary>
    /// Abstract class from which ActionHolder and Action are derived
    /// </summary>
    public abstract class ModelElement
	{
        public event ModelUpdateDelegate ModelUpdate;

        //Should only be read, not use to set; hence the protected set.
        [XmlIgnore]
        public bool IsInitialized { get; protected set; }

        /// <summary>
        /// Derived classes start initialization here and set IsInitialized when it completes.
        /// </summary>
        public abstract void BeginInitialize();

        protected ModelElement()
        {
        }

        protected void OnModelUpdate()
        {
            // Copied to a local so the handler cannot become null between the check and the call.
            var handler = ModelUpdate;
            if (handler != null)
                handler();
        }
	}
}
