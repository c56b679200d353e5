namespace Stub
{
    using System.Collections.Generic;

    /// <summary>
    /// A node of the hierarchical model
    /// </summary>
    public interface IElvinixNode
    {
        /// <summary>
        /// Children hold the nodes below this one and form the tree.
        /// </summary>
        List<IElvinixNode> Children { get; set; }

        string NodeLabel { get; set; }

        string NodeValue { get; set; }
    }
}
