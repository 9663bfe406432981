namespace GaldaLor.Filer.Cluster.Netgroup {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// <p class="Indent-0">
    /// Information about a single entity of read-config API.
    /// </p>
    /// </summary>
    [XmlRoot("netgroups-file-config-info")]
    public class NetgroupsFileConfigInfo : NaSerializable {
        
        /// <summary>
        /// Host, User and Domain together form one netgroup triple. Each may be null and is then
        /// absent from the XML.
        /// </summary>
        private string DomainField;
        
        /// <summary>
        /// All members are strings, so nothing is parsed or checked on read. A malformed host name
        /// passes through unchanged.
        /// </summary>
        private string HostField;
        
        /// <summary>
        /// MemberNetgroup names a nested netgroup rather than giving a host or user.
        /// </summary>
        private string MemberNetgroupField;
        
        /// <summary>
        /// NetgroupName and Vserver say which netgroup, in which SVM, this entry belongs to.
        /// </summary>
        private string NetgroupNameField;
        
        private string UserField;
        
        private string VserverField;
        
        /// <summary>
        /// <p class="Indent-0">DNS domain for which netgroups are supplied.</p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("domain")]
        public string Domain {
            get {
                return this.DomainField;
            }
            set {
                this.DomainField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">Machine name portion of the netgroup triple.</p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("host")]
        public string Host {
            get {
                return this.HostField;
            }
            set {
                this.HostField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Name of the member netgroup. These are supported by the Network Information
        /// Service (NIS) only.
        /// </p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("member-netgroup")]
        public string MemberNetgroup {
            get {
                return this.MemberNetgroupField;
            }
            set {
                this.MemberNetgroupField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">Netgroup name</p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("netgroup-name")]
        public string NetgroupName {
            get {
                return this.NetgroupNameField;
            }
            set {
                this.NetgroupNameField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">User name portion of the netgroup triple.</p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("user")]
        public string User {
            get {
                return this.UserField;
            }
            set {
                this.UserField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">Name of the SVM.</p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
