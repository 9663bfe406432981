/*
 * Describes one iSCSI connection as read from or written to an iscsi-connection-list-entry-info
 * element. It holds the connection's id and state, whether it has a session and the session id,
 * the interface name, the local and remote addresses and ports, and a tpgroup tag. Ids, ports and
 * the tag are nullable ints with no Specified flags, and the strings are plain references. An
 * element missing from the XML therefore leaves its property null rather than zero. Each property
 * passes straight through to its private field, and no member depends on another.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("iscsi-connection-list-entry-info")]
    public partial class IscsiConnectionListEntryInfo : NaSerializable
    {
        /// <summary>
        /// This is parsed as a 32-bit int, so a connection-id above 2147483647 makes
        /// deserialization throw rather than truncate the value.
        /// </summary>
        private int? ConnectionIdField;
        private string ConnectionStateField;
        /// <summary>
        /// HasSession and SessionId are stored independently, and nothing here keeps them
        /// consistent with each other.
        /// </summary>
        private bool? HasSessionField;
        private string InterfaceNameField;
        /// <summary>
        /// The address is kept as text, with no parsing into an IP address type; whatever form the
        /// XML holds is returned unchanged.
        /// </summary>
        private string LocalIpAddressField;
        /// <summary>
        /// The port is held as int? rather than a range-limited type, so this class does not reject
        /// values outside the 0 to 65535 port range.
        /// </summary>
        private int? LocalIpPortField;
        private string RemoteIpAddressField;
        private int? RemoteIpPortField;
        private int? SessionIdField;
        private int? TpgroupTagField;
        [System.Xml.Serialization.XmlElement("connection-id")]
        public int? ConnectionId
        {
            get
            {
                return this.ConnectionIdField;
            }
            set
            {
                this.ConnectionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("connection-state")]
        public string ConnectionState
        {
            get
            {
                return this.ConnectionStateField;
            }
            set
            {
                this.ConnectionStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("has-session")]
        public bool? HasSession
        {
            get
            {
                return this.HasSessionField;
            }
            set
            {
                this.HasSessionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("interface-name")]
        public string InterfaceName
        {
            get
            {
                return this.InterfaceNameField;
            }
            set
            {
                this.InterfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("local-ip-address")]
        public string LocalIpAddress
        {
            get
            {
                return this.LocalIpAddressField;
            }
            set
            {
                this.LocalIpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("local-ip-port")]
        public int? LocalIpPort
        {
            get
            {
                return this.LocalIpPortField;
            }
            set
            {
                this.LocalIpPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("remote-ip-address")]
        public string RemoteIpAddress
        {
            get
            {
                return this.RemoteIpAddressField;
            }
            set
            {
                this.RemoteIpAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("remote-ip-port")]
        public int? RemoteIpPort
        {
            get
            {
                return this.RemoteIpPortField;
            }
            set
            {
                this.RemoteIpPortField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("session-id")]
        public int? SessionId
        {
            get
            {
                return this.SessionIdField;
            }
            set
            {
                this.SessionIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("tpgroup-tag")]
        public int? TpgroupTag
        {
            get
            {
                return this.TpgroupTagField;
            }
            set
            {
                this.TpgroupTagField = value;
            }
        }
	}
}

#pragma warning restore 1591
