namespace Stub
{
    using System.Collections.Generic;

    /// <summary>
    /// Interface for the parsing of the elvinix stub xml
    /// </summary>
    public interface IStubXmlParser
    {
        /// <summary>
        /// Gets the parameters from xml.
        /// </summary>
        /// <returns>A list of SimElvinixParam</returns>
        List<SimElvinixParam> GetParametersFromXml();

        /// <summary>
        /// Gets the user configuration in xml format.
        /// </summary>
        /// <returns>A string containing the user config in xml format</returns>
        string GetUserConfigXml();

        /// <summary>
        /// Gets the hierarchical model from xml.
        /// </summary>
        /// <returns>A list of IElvinixNode </returns>
        List<IElvinixNode> GetHierarchicalModel();
    }
}
