/*
 * Labelled tree node with an optional value and a child list created empty, so callers can add
 * children without a null check.
 */
using System.Collections.Generic;

namespace Stub
{
    public class ElvinixXmlNode : IElvinixNode
    {
        public ElvinixXmlNode(string label)
        {
            Children = new List<IElvinixNode>();
            NodeLabel = label;
        }

        public List<IElvinixNode> Children { get; set; }
        public string NodeLabel { get; set; }
        public string NodeValue { get; set; }
    }
}
