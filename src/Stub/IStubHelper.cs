namespace Stub
{
    using System.Collections.Generic;

    /// <summary>
    /// Shows the simulator UI for the given configuration and model tree.
    /// </summary>
    public interface IStubHelper
    {
        /// <summary>
        /// Displays the stub UI
        /// </summary>
        /// <param name="treeViewModel">The model in the form of a TreeViewModel</param>
        void ShowStubUI(BadWeatherConfiguration configuration, List<IElvinixNode> treeViewModel);
    }
}
