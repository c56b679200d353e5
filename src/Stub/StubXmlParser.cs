/*
 * Loads a simulation configuration XML document once and derives two views from it. The first is a
 * flat list of simulated parameters with one entry per id. The second is a tree of nodes below the
 * root's Locations elements. Parameter elements of type name or text become text parameters, and
 * all others become byte parameters with a Base64-decoded value.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System;

namespace Stub
{
    public class StubXmlParser: IStubXmlParser
    {

        private readonly XDocument _userConfigXml;

        /// <summary>
        /// The whole stream is read into a string and parsed, so malformed XML throws XmlException
        /// here.
        /// </summary>
        public StubXmlParser(Stream xmlStream)
        {
            
            var xmlString = new StreamReader(xmlStream).ReadToEnd();
            
            _userConfigXml = XDocument.Parse(xmlString);
        }

        /// <summary>
        /// Names are added before byte values, and grouping by ElvinixId keeps the first entry for
        /// each id. If a name and a byte parameter both use id 7, the name wins. Among duplicates
        /// of the same kind, the earlier one in document order is kept.
        /// </summary>
        public List<SimElvinixParam> GetParametersFromXml()   
        {
            var result = new List<SimElvinixParam>();
            
            var names = from e in _userConfigXml.Descendants("Parameter")
                    where (e.Attribute("type").Value == "name" || e.Attribute("type").Value == "text" )
                    select new SimElvinixName(uint.Parse(e.Attribute("id").Value), e.Attribute("type").Value, e.Attribute("value").Value);
            result.AddRange(names);
            
            var otherParametersToAdd = from e in _userConfigXml.Descendants("Parameter")
                    where !(e.Attribute("type").Value == "name" || e.Attribute("type").Value == "text" )
                    select new SimElvinixValue(
                        uint.Parse(e.Attribute("id").Value), 
                        e.Attribute("type").Value,
                        uint.Parse(e.Attribute("length").Value),                        
                        ToByteArray(e.Attribute("value").Value));
            result.AddRange(otherParametersToAdd);

            return result.GroupBy(p => p.ElvinixId).Select(Enumerable.First).ToList(); //GroupBy
        }

        /// <summary>
        /// Returns the parsed document serialized again, not the original input text.
        /// </summary>
        public string GetUserConfigXml()
        {
            return _userConfigXml.ToString();
        }
        
        /// <summary>
        /// Convert.FromBase64String throws FormatException for invalid Base64.
        /// </summary>
        private byte[] ToByteArray(string value)
        {
            return Convert.FromBase64String(value);
        }

        #region Hierarchical Model

        public List<IElvinixNode> GetHierarchicalModel()
        {
            return AddChildren(_userConfigXml.Root.Elements("Locations"));
        }

        /// <summary>
        /// Recurses into the children of every element, Parameter elements included. A Parameter
        /// becomes a node with its id and type, and any other element becomes a node labelled by
        /// GetAttributes.
        /// </summary>
        private List<IElvinixNode> AddChildren(IEnumerable<XElement> children)
        {
            var result = new List<IElvinixNode>();

            foreach (var child in children)
            {
                IElvinixNode node;
                if (child.Name.LocalName.Equals("Parameter"))
                {
                    node = new ElvinixParamNode(uint.Parse(child.Attribute("id").Value), child.Attribute("type").Value);
                    result.Add(node);
                }
                else
                {
                    node = new ElvinixXmlNode(GetAttributes(child));
                    result.Add(node);
                }
                 
                node.Children = AddChildren(child.Elements());
            }

            return result;
        }

        /// <summary>
        /// &lt;Location id="3" name="Hall"/&gt; yields "Location, id=3, name=Hall".
        /// </summary>
        private string GetAttributes(XElement xe)
        {
            var result = xe.Name.LocalName;
            foreach (var attr in xe.Attributes())
            {
                result += (", " + attr.Name.LocalName + "=" + attr.Value);
            }
            return result;
        }

        #endregion
    }
}
