using System;

namespace GaldaLor.Filer.Cluster.Snapshot
{
    /// <summary>
    ///<para>Iterates over the snapshot policy API to obtain a list of schedules
    ///created on the system thus far.</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("snapshot-policy-get-iter")]
    public partial class SnapshotPolicyGetIter : NaApi<SnapshotPolicyGetIterResult>
    {
        private GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyInfo QueryField;
        private string TagField;
        /// <summary>
        ///<para>
        ///The desired attributes that are to be returned if they exist.
        /// The input for this element is of type "snapshot-policy-info" (<a href="#snapshot-policy-info">SnapshotPolicyInfo</a>).
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyInfo DesiredAttributes
        {
            get
            {
                // Template object: fields set on this SnapshotPolicyInfo name the attributes
                // wanted back.
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        ///<para>
        ///The maximum number of records to return in this call.
        /// Default: 20
        ///</para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-records")]
        public global::System.Nullable<long> MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Raised on any assignment, null included, so max-records is then written.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Query statement for matching snapshot policy info records. If omitted,
        ///all snapshot policy info records are returned.
        ///The query "statement" looks
        ///like: "snapshot-policy-info: [<field1-name>=<field1
        ///-value>, <field2-name>=
        /// <;field2-value>, ... , <field10-name>= <field10- value>]"
        ///Field1-name or its fields can be the keyword "not", which
        ///indicates the logical NOT of the
        ///field, or it can be the keywords "and"
        ///or "or", which indicate the logical
        ///conjunction of arrays of fields.
        ///In general, the query statement is a nested expression with
        ///all of the sub-fields
        ///specified in order. If not specified,
        ///then all of the
        ///members of the iterated element will be returned.
        ///The input for this
        ///element is of type "snapshot-policy-info" (<a href="#snapshot
        ///-policy-info">SnapshotPolicyInfo</a>).
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyInfo Query
        {
            get
            {
                // Same type as DesiredAttributes, but here set fields filter records. A null value
                // omits the query, so every policy is returned.
                return this.QueryField;
            }
            set
            {
                this.QueryField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Tag specifying intended start point of the iterator.
        ///If this is absent from the
        ///input set the first record of the desired set is the start
        ///point.
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            get
            {
                // Null on the first call. Each later call copies next-tag from the previous
                // response.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }
}
