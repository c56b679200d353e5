/*
 * Serves as the simulator's data model: the parameter list is loaded lazily from the XML parser
 * and then searched by id for typed name and value entries, which do the actual updates and
 * conversions. CreateModel must run before any read or update, since those use the list directly.
 * GetHierarchicalModel calls it itself and then ties each parameter node in the parser's tree to
 * its entry. The user data configuration is read fresh from the parser on each call and returned
 * gzip compressed.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Backbone.Utilities;
using IIpInterfaceProxy.NhcMessages;

namespace Stub
{
    /// <summary>
    /// Holds the parameter list parsed from XML and answers reads and writes by ElvinixId. When
    /// several entries share an id, the first one found is used.
    /// </summary>
    public class SimModelFactory : ISimModelFactory
    {
        private readonly IStubXmlParser _xmlParser;
        /// <summary>
        /// Null until CreateModel runs; after that the same list is kept, so reloading the XML
        /// needs a new instance.
        /// </summary>
        List<SimElvinixParam> _model;

        public SimModelFactory(IStubXmlParser xmlParser)
        {
            _xmlParser = xmlParser;
        }

        public void CreateModel()
        {
            if (null == _model)
            {
                _model = _xmlParser.GetParametersFromXml();
            }
        }

        public string ReadName(uint id)
        {
            // Any then First scans the list twice; a missing id returns null, which
            // ResponseGenerator turns into an error reply.
            if (_model.OfType<SimElvinixName>().Any(s => s.ElvinixId == id))
            {
                return _model.OfType<SimElvinixName>().First(s => s.ElvinixId == id).Value;
            }
            return null;
        }

        public bool UpdateName(uint id, string newName)
        {
            if (_model.OfType<SimElvinixName>().Any(s => s.ElvinixId == id))
            {
                return _model.OfType<SimElvinixName>().First(s => s.ElvinixId == id).UpdateName(newName);
            }
            return false;
        }

        public uint[] ReadUserData(uint id, uint length)
        {
            if (_model.OfType<SimElvinixValue>().Any(s => s.ElvinixId == id))
            {
                return _model.OfType<SimElvinixValue>().First(s => s.ElvinixId == id).ToIntArray(length);
            }
            // An unknown id yields an empty array rather than null.
            return new uint[] {};
        }

        public bool UpdateUserData(uint id, uint length, uint[] data)
        {
            if (_model.OfType<SimElvinixValue>().Any(s => s.ElvinixId == id))
            {
                return _model.OfType<SimElvinixValue>().First(s => s.ElvinixId == id).FromIntArray(data, length);
            }
            return false;
        }

        public NhcCommandResponseUserDataConfigData GetUserDataConfig()
        {
            string userConfigXml = _xmlParser.GetUserConfigXml();
            byte[] bytes = Utils.StrToByteArray(userConfigXml);

            var ms = new MemoryStream();
            // leaveOpen is true so the memory stream stays readable after Close, which flushes the
            // final compressed block and gzip trailer into it.
            var zipStream = new GZipStream(ms, CompressionMode.Compress, true);
            zipStream.Write(bytes, 0, bytes.Length);
            zipStream.Close();

            var compressed = ms.ToArray();
            // Size counts compressed bytes, not the packed words below.
            uint size = (uint)compressed.Length;
            string date = System.DateTime.Now.ToString("yyyyMMdd_HHmmss");

            // Packs bytes big-endian, four per uint, rounding up: 9 bytes give (9-1)/4+1 = 3
            // words, the third holding byte 8 in its top eight bits and zeros below.
            var intBytes = new uint[(size-1)/4+1];
            for (int i = 0; i < size; i++)
            {
                switch (i%4)
                {
                    case 0:
                        // Assignment rather than addition on the first byte of each word starts
                        // that word fresh; the other three bytes are added into the lower
                        // positions.
                        intBytes[i/4] = (uint) compressed[i] << 24;
                        break;
                    case 1:
                        intBytes[i/4] += (uint) compressed[i] << 16;
                        break;
                    case 2:
                        intBytes[i / 4] += (uint) compressed[i] << 8;
                        break;
                    case 3:
                        intBytes[i/4] += compressed[i];
                        break;
                }
            }

            var userDataConfig = new NhcCommandResponseUserDataConfigData()
                {
                Size = size,
                Date = date,
                Bytes = intBytes,
                };
            return userDataConfig;
        }

        public List<IElvinixNode> GetHierarchicalModel()
        {
            // The model must exist before linking, since LinkElvinixParam searches it for each
            // parameter node.
            CreateModel();
            var xmlNodes = _xmlParser.GetHierarchicalModel();
            foreach (var node in xmlNodes)
            {
                LinkElvinixParam(node);
            }
            return xmlNodes;
        }

        private void LinkElvinixParam(IElvinixNode node)
        {
            if (node is ElvinixParamNode)
            {
                var paramNode = node as ElvinixParamNode;
                // Throws when a node's ElvinixId has no parameter in _model, because First finds no
                // match.
                paramNode.ElvinixParam = _model.First(s => s.ElvinixId == paramNode.ElvinixId);
            }
            // Recursion visits every descendant, so parameter nodes at any depth get linked.
            foreach (var child in node.Children)
            {
                LinkElvinixParam(child);    
            }
        }
    }
}
