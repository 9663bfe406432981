using System;

namespace GaldaLor.Filer.Vserver.Cifs
{
    using System = global::System;
    /// <summary>
    ///<para>Iterates over all sessions and returns local group membership
    ///for those sessions. Used by workstation administration
    ///tools.</para>
    ///</summary>
    [System.Xml.Serialization.XmlRootAttribute("cifs-local-user-membership-get-iter")]
    public partial class CifsLocalUserMembershipGetIter : NaApi<CifsLocalUserMembershipGetIterResult>
    {
        private GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership QueryField;
        private string TagField;
        /// <summary>
        ///<para>
        ///The desired attributes that are to be returned if they exist.
        /// The input for this element is of type
        ///"cifs-local-user-membership" (<a href="#cifs-local-user-
        ///membership">CifsLocalUserMembership</a>).
        ///</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership DesiredAttributes
        {
            // Acts as a template: the fields set on this instance name the attributes wanted back.
            // Query uses the same type to filter.
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        ///<para>The maximum number of records to return in this call.
        ///Default: 20</para>
        ///<para>Properties: string, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get
            {
                return this.MaxRecordsField;
            }
            set
            {
                this.MaxRecordsField = value;
                // Raised on any assignment, null included. Set MaxRecords only when a limit other
                // than the server default is wanted.
                this.MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        ///<para>
        ///Query statement for matching records. If omitted,
        ///returns all membership records.
        ///The query "statement" looks
        ///like: "cifs-local-user-membership-info: [<field1-name>=<field1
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
        ///element is of type "cifs-local-user-membership" (<a href="#ci
        ///fs-local-user-
        ///membership">CifsLocalUserMembership</a>).
        ///</para>
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership Query
        {
            get
            {
                // Null leaves the query element out of the request.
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
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag
        {
            // Leave null for the first page. For each later page, copy NextTag from the previous
            // result.
            get
            {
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
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class CifsLocalUserMembershipGetIterResult : ApiResult
    {
        private GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        /// <summary>
        ///<para></para>
        ///<para>Attributes: non-null, optional</para>
        ///</summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cifs-local-user-membership")]
        public GaldaLor.Filer.Vserver.Cifs.CifsLocalUserMembership[] AttributesList
        {
            get
            {
                // May be null when the response has no attributes-list element, so check before
                // iterating. Each item is read from a "cifs-local-user-membership" element.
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
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag
        {
            get
            {
                // Paging loop: pass this back as Tag and repeat until NextTag comes back null.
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
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords
        {
            get
            {
                // Held as a long, so the text of num-records must parse as an integer.
                return this.NumRecordsField;
            }
            set
            {
                this.NumRecordsField = value;
            }
        }
    }
}
