using System;

namespace GaldaLor.Filer.Cluster.StoragePool
{
    /// <summary>
    ///<para>Returns all aggregates that contain disks from storage
    ///pools.</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("storage-pool-aggregate-get-iter")]
    public partial class StoragePoolAggregateGetIter : NaApi<StoragePoolAggregateGetIterResult>
    {
        private GaldaLor.Filer.Cluster.StoragePool.StoragePoolAggregateInfo DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.StoragePool.StoragePoolAggregateInfo QueryField;
        private string TagField;
        /// <summary>
        ///<para>
        ///The desired attributes that are to be returned if they exist.
        /// The input for this element is of type "storage-pool-aggregate-info" (<a href="#storage-pool-aggregate-info">StoragePoolAggregateInfo</a>).
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Cluster.StoragePool.StoragePoolAggregateInfo DesiredAttributes
        {
            get
            {
                // Template object. Set the fields wanted back on this instance.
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
                // Raised on any assignment, null included, so the max-records element is written.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Query statement for matching storage pool aggregate info records. If omitted,
        ///all storage pool aggregate info records are returned.
        ///The query "statement" looks
        ///like: "storage-pool-aggregate-info: [<field1-name>=<field1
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
        ///element is of type "storage-pool-aggregate-info" (<a href="#s
        ///torage-pool-aggregate-
        ///info">StoragePoolAggregateInfo</a>).
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.StoragePool.StoragePoolAggregateInfo Query
        {
            get
            {
                // Same type as DesiredAttributes, but here set fields filter records instead of
                // selecting attributes. Null omits the query.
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
                // Null starts at the first record. Later calls copy NextTag from the previous
                // result.
                return this.TagField;
            }
            set
            {
                this.TagField = value;
            }
        }
    }

    /// <summary>
    ///<para></para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class StoragePoolAggregateGetIterResult : ApiResult
    {
        private GaldaLor.Filer.Cluster.StoragePool.StoragePoolAggregateInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        ///<para></para>
        ///<para>Attributes: non-null, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("storage-pool-aggregate-info")]
        public GaldaLor.Filer.Cluster.StoragePool.StoragePoolAggregateInfo[] AttributesList
        {
            get
            {
                // May be null when attributes-list is absent. Items are read from
                // "storage-pool-aggregate-info" elements.
                return this.AttributesListField;
            }
            set
            {
                this.AttributesListField = value;
            }
        }

        /// <summary>
        ///<para>
        ///Tag, if set is used as the value of the "tag" element in the
        ///subsequent call to
        ///continue fetching data from where this call left off.
        ///</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                // Pass this back as Tag. The listing ends when a response carries no next-tag.
                return this.NextTagField;
            }
            set
            {
                this.NextTagField = value;
            }
        }

        /// <summary>
        ///<para></para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [global::System.Xml.Serialization.XmlElementAttribute("num-records")]
        public global::System.Nullable<long> NumRecords
        {
            get
            {
                // The text must parse as an integer for this long. The setter raises no Specified
                // flag.
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
