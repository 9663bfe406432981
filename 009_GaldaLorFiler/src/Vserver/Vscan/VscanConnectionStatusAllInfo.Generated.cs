/*
 * Describes one scanner connection as mapped to a vscan-connection-status-all-info element. It
 * names the node, vserver, lif and server, and gives the server's status, type, vendor and
 * version, the privileged user, a disconnect reason, and two times for when it connected and
 * disconnected. Every member is a plain pass-through property with no Specified flag. The two
 * times are non-nullable ints, so they are always written and read as 0 when absent. Every string
 * is null when its element is missing.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Vserver.Vscan
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("vscan-connection-status-all-info")]
    public partial class VscanConnectionStatusAllInfo : NaSerializable
    {
        /// <summary>
        /// Because this is int rather than int?, a new instance serializes connected-since as 0. A
        /// response lacking the element cannot be told apart from one that sends 0. Values above
        /// 2147483647 make reading throw.
        /// </summary>
        private int ConnectedSinceField;
        /// <summary>
        /// This is a plain string: it is null whenever disconnect-reason is absent from the XML,
        /// and it is omitted on write when null.
        /// </summary>
        private string DisconnectReasonField;
        /// <summary>
        /// As with ConnectedSince, a missing disconnected-since element reads as 0, so a 0 here
        /// does not by itself show whether the element was sent.
        /// </summary>
        private int DisconnectedSinceField;
        private string LifField;
        private string NodeField;
        private string PrivilegedUserField;
        private string ServerField;
        /// <summary>
        /// ServerStatus, ServerType and the other strings are stored exactly as received, with no
        /// mapping to an enum, so any test against them is a plain string comparison.
        /// </summary>
        private string ServerStatusField;
        private string ServerTypeField;
        private string VendorField;
        private string VersionField;
        private string VserverField;
        [System.Xml.Serialization.XmlElement("connected-since")]
        public int ConnectedSince
        {
            get
            {
                return this.ConnectedSinceField;
            }
            set
            {
                this.ConnectedSinceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("disconnect-reason")]
        public string DisconnectReason
        {
            get
            {
                return this.DisconnectReasonField;
            }
            set
            {
                this.DisconnectReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("disconnected-since")]
        public int DisconnectedSince
        {
            get
            {
                return this.DisconnectedSinceField;
            }
            set
            {
                this.DisconnectedSinceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("lif")]
        public string Lif
        {
            get
            {
                return this.LifField;
            }
            set
            {
                this.LifField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("privileged-user")]
        public string PrivilegedUser
        {
            get
            {
                return this.PrivilegedUserField;
            }
            set
            {
                this.PrivilegedUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("server")]
        public string Server
        {
            get
            {
                return this.ServerField;
            }
            set
            {
                this.ServerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("server-status")]
        public string ServerStatus
        {
            get
            {
                return this.ServerStatusField;
            }
            set
            {
                this.ServerStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("server-type")]
        public string ServerType
        {
            get
            {
                return this.ServerTypeField;
            }
            set
            {
                this.ServerTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("vendor")]
        public string Vendor
        {
            get
            {
                return this.VendorField;
            }
            set
            {
                this.VendorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("version")]
        public string Version
        {
            get
            {
                return this.VersionField;
            }
            set
            {
                this.VersionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
	}
}

#pragma warning restore 1591
