namespace GaldaLor.Filer.Cluster.Cifs {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Provides the ability to enumerate all the members of all the local groups.
    /// You can filter the results based on various elements of the query parameter.
    /// You can limit the list of returned attributes to only a few.
    /// You can specify the offset of which record to start at and how much to retrieve at a time.
    /// See the cifs-local-group-members-get-iter for more information
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-local-group-members-get-iter")]
    public partial class CifsLocalGroupMembersGetIter : GaldaLor.NaApi<CifsLocalGroupMembersGetIterResult> {
        private CifsLocalGroupMembers DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsLocalGroupMembers QueryField;
        private string TagField;
        /// <summary>
        /// The desired-attributes element is an optional parameter.
        /// If provided it must contain the member elements you wish
        /// returned.  This is useful to filter the amount of data returned.
        /// The desired-attributes structure itself is informational in this call.
        /// Its member elements are used to select objects to return.
        ///
        /// If not provided then all objects are returned, and all fields are returned for each.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public CifsLocalGroupMembers DesiredAttributes {
            get {
                // Per the summary, its member elements also select which objects are returned, not
                // only which fields. Left null, every object comes back with all fields.
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Maximum number of records to retrieve per call. Default: 20
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified. Left unset, the server returns up to 20
                // members per call.
                MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The query element is an optional parameter.
        /// If provided it must contain the member elements you wish to match.
        /// This is useful for example to retrieve information about a  specific member
        /// by specifying its member-sid.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public CifsLocalGroupMembers Query {
            get {
                // Both this and DesiredAttributes take CifsLocalGroupMembers. Use separate
                // objects, so that a filter value does not also end up in the field selection.
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// The Tag element is used to indicate where to begin retrieving records.
        /// Users should not interpret its contents; it is
        /// only intended for use by sending it back to the server using
        /// cifs-local-group-members-get-iter. Pass an empty string to start
        /// retrieving the first records.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                // An empty string starts from the first record; after that, pass back each reply's
                // next-tag unchanged. Example: 30 members at the default of 20 take two calls,
                // returning 20 and then 10.
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
