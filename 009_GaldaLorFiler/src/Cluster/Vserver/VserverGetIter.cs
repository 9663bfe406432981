namespace GaldaLor.Filer.Cluster.Vserver {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Returns information about all Vservers.
    /// </summary>
    [XmlRootAttribute("vserver-get-iter")]
    public partial class VserverGetIter : GaldaLor.NaApi<VserverGetIterResult> {
        private VserverInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VserverInfo QueryField;
        private string TagField;
        #region properties
        /// <summary>
        /// The list of attributes that are to be returned.
        /// </summary>
        [XmlElementAttribute("desired-attributes")]
        public VserverInfo DesiredAttributes {
            // Fields filled in on this object choose which attributes come back. It is a separate
            // object from Query, which selects the records.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call.<br />Default: 20
        /// </summary>
        [XmlElementAttribute("max-records")]
        public long? MaxRecords {
            // Left unassigned, the element is omitted and the stated default of 20 applies.
            get { return this.MaxRecordsField; }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// A query that specifies which objects to return.
        /// </summary>
        [XmlElementAttribute("query")]
        public VserverInfo Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
        
        /// <summary>
        /// Tag from the previous iteration call. When calling this routine, this field should be left empty.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            // Leave null on the first call. On each later call, pass the NextTag from the previous
            // result.
            get { return this.TagField; }
            set { this.TagField = value; }
        }
        #endregion properties
    }
}
