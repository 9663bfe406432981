/*
 * Holds one node's firewall settings as a net-firewall-config-info record, with a node name and
 * two optional switches.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Net {
    [XmlRoot("net-firewall-config-info")]
    public class NetFirewallConfigInfo : NaSerializable {
        [XmlElement("is-enabled")]
        public Nullable<bool> IsEnabled { get; set; }

        /// <summary>
        /// Reports whether is-enabled will be written. Setting it true on a null value stores
        /// false, and setting it false removes the value.
        /// </summary>
        [XmlIgnore]
        public bool IsEnabledSpecified {
            get { return IsEnabled != null; }
            set { IsEnabled = value ? IsEnabled ?? false : (bool?)null; }
        }

        [XmlElement("is-logging")]
        public Nullable<bool> IsLogging { get; set; }

        [XmlIgnore]
        public bool IsLoggingSpecified {
            get { return IsLogging != null; }
            set { IsLogging = value ? IsLogging ?? false : (bool?)null; }
        }

        [XmlElement("node-name")]
        public string NodeName { get; set; }
    }
}
