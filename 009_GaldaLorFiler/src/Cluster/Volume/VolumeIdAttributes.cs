/*
 * Holds the identifying attributes of one volume as a volume-id-attributes element: names, UUIDs,
 * numeric ids, the containing aggregate and owning vserver, junction data and a few descriptive
 * strings. Most members are strings omitted while null. Creation time, dsid and msid are nullable
 * numbers whose Specified flags are raised by their setters. The class keeps no links between
 * members, so a name and UUID pair, for example, is stored as given with no check that the two
 * agree.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-id-attributes")]
    public partial class VolumeIdAttributes : global::GaldaLor.NaSerializable
    {
        private string CommentField;
        /// <summary>
        /// The aggregate is described twice, by name and by UUID, as separate strings, and either
        /// may be present without the other.
        /// </summary>
        private string ContainingAggregateNameField;
        private string ContainingAggregateUuidField;
        /// <summary>
        /// CreationTime is a nullable int, so a reply value above 2147483647 or below -2147483648
        /// fails to parse during deserialization rather than being truncated.
        /// </summary>
        private global::System.Nullable<int> CreationTimeField;
        /// <summary>
        /// Like DsidSpecified and MsidSpecified, this flag is hidden from the XML and decides
        /// whether creation-time is written; the setter raises it on every assignment.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CreationTimeSpecified;
        /// <summary>
        /// Dsid and Msid use nullable decimal, which carries whole numbers far beyond the long
        /// range, so very large ids survive a round trip.
        /// </summary>
        private global::System.Nullable<decimal> DsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DsidSpecified;
        /// <summary>
        /// Fsid is a string, unlike the decimal dsid and msid, so its text is kept exactly as
        /// received.
        /// </summary>
        private string FsidField;
        /// <summary>
        /// InstanceUuid, ProvenanceUuid and Uuid are three independent strings; nothing here keeps
        /// them equal or keeps them different.
        /// </summary>
        private string InstanceUuidField;
        /// <summary>
        /// JunctionParentName and JunctionPath are stored separately; the path is never split apart
        /// or joined with the parent name.
        /// </summary>
        private string JunctionParentNameField;
        private string JunctionPathField;
        private global::System.Nullable<decimal> MsidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MsidSpecified;
        private string NameField;
        /// <summary>
        /// NameOrdinal is held as a string rather than a number, so its text is not parsed here.
        /// </summary>
        private string NameOrdinalField;
        private string NodeField;
        /// <summary>
        /// The owning vserver, like the aggregate, comes as a name and a UUID in two independent
        /// strings.
        /// </summary>
        private string OwningVserverNameField;
        private string OwningVserverUuidField;
        private string ProvenanceUuidField;
        /// <summary>
        /// Style and Type are free strings with no set of allowed values enforced.
        /// </summary>
        private string StyleField;
        private string TypeField;
        private string UuidField;
        [global::System.Xml.Serialization.XmlElementAttribute("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("containing-aggregate-name")]
        public string ContainingAggregateName {
            get {
                return this.ContainingAggregateNameField;
            }
            set {
                this.ContainingAggregateNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("containing-aggregate-uuid")]
        public string ContainingAggregateUuid {
            get {
                return this.ContainingAggregateUuidField;
            }
            set {
                this.ContainingAggregateUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("creation-time")]
        public global::System.Nullable<int> CreationTime {
            get {
                return this.CreationTimeField;
            }
            set {
                this.CreationTimeField = value;
                // Raising the flag here means a volume built in code sends creation-time as soon
                // as the value is assigned.
                this.CreationTimeSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("dsid")]
        public global::System.Nullable<decimal> Dsid {
            get {
                return this.DsidField;
            }
            set {
                this.DsidField = value;
                this.DsidSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("fsid")]
        public string Fsid {
            get {
                return this.FsidField;
            }
            set {
                this.FsidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("instance-uuid")]
        public string InstanceUuid {
            get {
                return this.InstanceUuidField;
            }
            set {
                this.InstanceUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("junction-parent-name")]
        public string JunctionParentName {
            get {
                return this.JunctionParentNameField;
            }
            set {
                this.JunctionParentNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("junction-path")]
        public string JunctionPath {
            get {
                return this.JunctionPathField;
            }
            set {
                this.JunctionPathField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("msid")]
        public global::System.Nullable<decimal> Msid {
            get {
                return this.MsidField;
            }
            set {
                this.MsidField = value;
                // Setting Msid to null still marks it as specified; reset MsidSpecified to false
                // to keep msid out of the XML.
                this.MsidSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("name-ordinal")]
        public string NameOrdinal {
            get {
                return this.NameOrdinalField;
            }
            set {
                this.NameOrdinalField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("owning-vserver-name")]
        public string OwningVserverName {
            get {
                return this.OwningVserverNameField;
            }
            set {
                this.OwningVserverNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("owning-vserver-uuid")]
        public string OwningVserverUuid {
            get {
                return this.OwningVserverUuidField;
            }
            set {
                this.OwningVserverUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("provenance-uuid")]
        public string ProvenanceUuid {
            get {
                return this.ProvenanceUuidField;
            }
            set {
                this.ProvenanceUuidField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("style")]
        public string Style {
            get {
                return this.StyleField;
            }
            set {
                this.StyleField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        
        /// <summary>
        /// A null Uuid is simply omitted, and nothing here falls back to InstanceUuid or
        /// ProvenanceUuid.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("uuid")]
        public string Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
    }
}
