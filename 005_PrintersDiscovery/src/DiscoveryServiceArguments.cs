/*
 * Parses an XML string of the form Arguments/Argument Name="..." into a list of name/value pairs.
 * The typed lookups return null when a name is absent or its value does not parse. Instances come
 * only from Load, because the constructor is private.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PrintersDiscovery
{
    public class DiscoveryServiceArguments
    {
        private DiscoveryServiceArguments()
        {
            Arguments = new List<DiscoveryServiceArgument>();
        }
        public static DiscoveryServiceArguments Load(string xml)
        {
            DiscoveryServiceArguments da = new DiscoveryServiceArguments();

            // Malformed XML throws XmlException from Parse. A well-formed document whose root is
            // not Arguments returns an empty list instead.
            XDocument doc = XDocument.Parse(xml);
            XElement rootNode = doc.Element("Arguments");
            if (rootNode == null)
            {
                return da;
            }

            foreach (XElement argNode in rootNode.Elements("Argument"))
            {
                // An Argument without a Name attribute throws. The value is the concatenated child
                // nodes, trimmed: text and CDATA as their decoded text, nested markup kept as text.
                da.Arguments.Add(new DiscoveryServiceArgument(argNode.Attribute("Name").Value, string.Join("", argNode.Nodes().Select(node => (node as XText)?.Value ?? node.ToString())).Trim()));
            }
            return da;
        }
        public List<DiscoveryServiceArgument> Arguments { get; private set; }


        /// <summary>
        /// With duplicate names the first match wins, and matching is case-sensitive. "12" returns
        /// 12, while "12.5" or an empty value returns null.
        /// </summary>
        public int? IntegerArgument(string name)
        {
            var arg = Arguments.FirstOrDefault(item => item.Name == name);
            if (arg == null)
            {
                return null;
            }
            int i;
            if (int.TryParse(arg.Value, out i))
            {
                return i;
            }
            return null;
        }
        /// <summary>
        /// bool.TryParse accepts "true" or "False" in any case but not "1" or "yes", which return
        /// null.
        /// </summary>
        public bool? BoolArgument(string name)
        {
            var arg = Arguments.FirstOrDefault(item => item.Name == name);
            if (arg == null)
            {
                return null;
            }
            bool b;
            if (bool.TryParse(arg.Value, out b))
            {
                return b;
            }
            return null;
        }
    }

    /// <summary>
    /// One &lt;Argument Name="..."&gt; of DiscoveryServiceArguments, with its text as the value.
    /// </summary>
    public class DiscoveryServiceArgument
    {
        public DiscoveryServiceArgument(string name, string value)
        {
            Name = name;
            Value = value;
        }
        public string Name { get; private set; }
        public string Value { get; private set; }
    }
}
