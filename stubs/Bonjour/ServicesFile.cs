// Part of the stand-in for Apple's Bonjour DNS-SD COM API: the services that the stand-in "sees"
// on the network are the entries of a file this machine provides.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Bonjour
{
    /// <summary>
    /// Reads the services file: a &lt;Services&gt; root with &lt;Service Name="..." Type="..."
    /// Domain="..." Host="..." Port="..."/&gt; children (Domain defaults to "local."). The file is
    /// named by the environment variable BONJOUR_SERVICES_FILE, else it is BonjourServices.xml
    /// beside the program.
    /// </summary>
    internal static class ServicesFile
    {
        internal const string PathSetting = "BONJOUR_SERVICES_FILE";
        internal const string DefaultFileName = "BonjourServices.xml";

        /// <summary>
        /// Read again on every operation, so a changed file is seen by the next browse. Null when
        /// there is no file, which stands for a Bonjour service that is not running.
        /// </summary>
        internal static List<Entry> Read()
        {
            var path = Environment.GetEnvironmentVariable(PathSetting);
            if (string.IsNullOrEmpty(path))
            {
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName);
            }
            if (!File.Exists(path))
            {
                return null;
            }

            return XElement.Load(path).Elements("Service").Select(s => new Entry(
                (string)s.Attribute("Name"),
                (string)s.Attribute("Type"),
                (string)s.Attribute("Domain") ?? "local.",
                (string)s.Attribute("Host"),
                ushort.Parse((string)s.Attribute("Port")))).ToList();
        }

        internal class Entry
        {
            internal Entry(string name, string type, string domain, string host, ushort port)
            {
                Name = name;
                Type = type.TrimEnd('.') + ".";
                Domain = domain.TrimEnd('.') + ".";
                Host = host;
                Port = port;
            }

            internal string Name { get; private set; }
            internal string Type { get; private set; }
            internal string Domain { get; private set; }
            internal string Host { get; private set; }
            internal ushort Port { get; private set; }

            /// <summary>
            /// The DNS name "instance.type.domain.", with the instance escaped as DNS-SD does: '.'
            /// and '\' behind a backslash, spaces and control characters as \ddd (a space is \032).
            /// </summary>
            internal string FullName
            {
                get
                {
                    var builder = new StringBuilder();
                    foreach (var c in Name)
                    {
                        if (c == '.' || c == '\\')
                            builder.Append('\\').Append(c);
                        else if (c <= ' ' || c == 127)
                            builder.Append('\\').Append(((int)c).ToString("000"));
                        else
                            builder.Append(c);
                    }
                    return builder.Append('.').Append(Type).Append(Domain).ToString();
                }
            }

            /// <summary>
            /// Type and domain compare without their trailing dot and ignoring case; a null name,
            /// or a null or empty domain, matches any.
            /// </summary>
            internal bool Matches(string name, string regtype, string domain)
            {
                return (name == null || name == Name) &&
                       SameLabels(Type, regtype) &&
                       (string.IsNullOrEmpty(domain) || SameLabels(Domain, domain));
            }

            private static bool SameLabels(string a, string b)
            {
                return b != null && string.Equals(a.TrimEnd('.'), b.TrimEnd('.'), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
