/*
 * Storage switch data is mapped to XML. A get-iter request and its result form a pair: the request
 * derives from NaApi with the result type as its generic argument, and the result derives from
 * ApiResult under the XML root "results". In the request, Query and DesiredAttributes are both
 * StorageSwitchInfo. The result returns StorageSwitchInfo items, a next tag and a record count. A
 * separate class records the name, operational status and speed of one fan in a switch.
 */
namespace GaldaLor.Filer.Cluster.StorageSwitch {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// Returns the "desired-attributes" switch name, vendor details, model
    /// details, version details of the storage switch.
    ///</para>
    ///</summary>
    ///
    /// <result>
    ///<para>
    ///The result element block contains child elements of<br/>
    /// <br/>
    /// attributes-list
    /// as defined by the storage-switch-get-iter API.
    ///</para>
    ///</result>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-switch-get-iter")]
    public partial class StorageSwitchGetIter : GaldaLor.NaApi<StorageSwitchGetIterResult> {
        /// <summary>
        /// DesiredAttributes is a StorageSwitchInfo, the same type as Query, and is written as
        /// desired-attributes. When it is null, XmlSerializer leaves that element out of the
        /// request.
        /// </summary>
        private GaldaLor.Filer.Cluster.StorageSwitch.StorageSwitchInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// XmlSerializer writes max-records only while this flag is true, and only the MaxRecords
        /// setter raises it. A request that never assigns MaxRecords therefore sends no max-records
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.StorageSwitch.StorageSwitchInfo QueryField;
        /// <summary>
        /// Tag has the same string type as NextTag on StorageSwitchGetIterResult, so a result's
        /// NextTag can be assigned here.
        /// </summary>
        private string TagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.StorageSwitch.StorageSwitchInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.StorageSwitch.StorageSwitchInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Information about switch name, vendor details, model details,
    /// version details of the storage switch.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StorageSwitchGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// The array stays null when the response carries no attributes-list element, so an empty
        /// result and a missing list both need a null check.
        /// </summary>
        private GaldaLor.Filer.Cluster.StorageSwitch.StorageSwitchInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// The record count is independent of AttributesList, and nothing here checks that the two
        /// agree.
        /// </summary>
        private long? NumRecordsField;
        
        /// <summary>
        /// XmlArray names the wrapper element and XmlArrayItem names each entry, so items must
        /// appear as storage-switch-info elements inside attributes-list to be bound.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("storage-switch-info")]
        public GaldaLor.Filer.Cluster.StorageSwitch.StorageSwitchInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// Information about the fan devices installed in this
    /// switch.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-switch-fan-info")]
    public partial class StorageSwitchFanInfo : GaldaLor.NaSerializable {
        private string NameField;
        /// <summary>
        /// The operational status is free text; nothing here restricts it to known states.
        /// </summary>
        private string OperationalStatusField;
        /// <summary>
        /// Speed is a nullable long with a Specified flag; null with SpeedSpecified false means the
        /// XML gave no speed for this fan, which is a different case from a speed of 0.
        /// </summary>
        private long? SpeedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpeedSpecified;
        
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("operational-status")]
        public string OperationalStatus {
            get {
                return this.OperationalStatusField;
            }
            set {
                this.OperationalStatusField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("speed")]
        public long? Speed {
            get {
                return this.SpeedField;
            }
            set {
                this.SpeedField = value;
                this.SpeedSpecified = true;
            }
        }
    }
}
