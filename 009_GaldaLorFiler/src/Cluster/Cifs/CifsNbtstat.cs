/*
 * Carries the NetBIOS-over-TCP name registration state of one data export point as an XML-mapped
 * object. The serializer fills one property per child element, turns nested wins-entry-info
 * elements into WinsEntryInfo objects, and turns the address list into a string array. Only the
 * registration time left is a nullable number paired with a Specified flag that its setter raises.
 * Every other member is a reference whose null value means the element is absent.
 */
namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information obtained by sending NBT(NetBIOS over TCP/IP ) name-registration request
    /// packets for a data export point
    /// </summary>
    [XmlRoot("cifs-nbtstat")]
    public partial class CifsNbtstat : NaSerializable {
        /// <summary>
        /// Mode, state, scope and type are kept as raw strings; nothing here restricts them to
        /// known values.
        /// </summary>
        private string NbtModeField;
        private string NbtNameStateField;
        private string NbtScopeField;
        private string NetbiosNameField;
        private string NetbiosSuffixField;
        private string NodeField;
        /// <summary>
        /// Each address is a separate ip-address child of registered-addresses, kept as text
        /// without parsing.
        /// </summary>
        private string[] RegisteredAddressesField;
        private string RegisteredTypeField;
        private global::System.Nullable<long> RegistrationTimeLeftMinutesField;
        /// <summary>
        /// Raised by the setter even for 0 or null, so a registration with 0 minutes left is still
        /// written out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RegistrationTimeLeftMinutesSpecified;
        private string VserverField;
        /// <summary>
        /// Filled from wins-entry-info children; it stays null when the reply had no wins-entries
        /// element, because the setter is never called.
        /// </summary>
        private WinsEntryInfo[] WinsEntriesField;
        
        /// <summary>
        /// NBT operation mode of storage system
        /// </summary>
        [XmlElement("nbt-mode")]
        public string NbtMode {
            get {
                return this.NbtModeField;
            }
            set {
                this.NbtModeField = value;
            }
        }
        
        /// <summary>
        /// state of NBT name
        /// </summary>
        [XmlElement("nbt-name-state")]
        public string NbtNameState {
            get {
                return this.NbtNameStateField;
            }
            set {
                this.NbtNameStateField = value;
            }
        }
        
        /// <summary>
        /// scope of NBT name
        /// </summary>
        [XmlElement("nbt-scope")]
        public string NbtScope {
            get {
                return this.NbtScopeField;
            }
            set {
                this.NbtScopeField = value;
            }
        }
        
        /// <summary>
        /// NetBIOS name of the storage system
        /// </summary>
        [XmlElement("netbios-name")]
        public string NetbiosName {
            get {
                return this.NetbiosNameField;
            }
            set {
                this.NetbiosNameField = value;
            }
        }
        
        /// <summary>
        /// suffix of NetBIOS name of the storage system
        /// </summary>
        [XmlElement("netbios-suffix")]
        public string NetbiosSuffix {
            get {
                return this.NetbiosSuffixField;
            }
            set {
                this.NetbiosSuffixField = value;
            }
        }
        
        /// <summary>
        /// node
        /// </summary>
        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// registered IP addresses
        /// </summary>
        [XmlArrayItem("ip-address")]
        [XmlArray("registered-addresses")]
        public string[] RegisteredAddresses {
            // Returns the stored array itself rather than a copy.
            get {
                return this.RegisteredAddressesField;
            }
            set {
                this.RegisteredAddressesField = value;
            }
        }
        
        /// <summary>
        /// type of NBT name
        /// </summary>
        [XmlElement("registered-type")]
        public string RegisteredType {
            get {
                return this.RegisteredTypeField;
            }
            set {
                this.RegisteredTypeField = value;
            }
        }
        
        /// <summary>
        /// minutes left to refresh registration
        /// </summary>
        [XmlElement("registration-time-left-minutes")]
        public global::System.Nullable<long> RegistrationTimeLeftMinutes {
            get {
                return this.RegistrationTimeLeftMinutesField;
            }
            set {
                // Example: reading 15 from registration-time-left-minutes stores 15 and sets
                // RegistrationTimeLeftMinutesSpecified to true.
                this.RegistrationTimeLeftMinutesField = value;
                this.RegistrationTimeLeftMinutesSpecified = true;
            }
        }
        
        /// <summary>
        /// Vserver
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
        
        /// <summary>
        /// WINS name server entries
        /// </summary>
        [XmlArrayItem("wins-entry-info")]
        [XmlArray("wins-entries")]
        public WinsEntryInfo[] WinsEntries {
            // Since no copy is made, a caller that changes the returned array changes this
            // object's WINS entries directly.
            get {
                return this.WinsEntriesField;
            }
            set {
                this.WinsEntriesField = value;
            }
        }
    }
}
