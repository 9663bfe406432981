using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cifs {
    using System = global::System;
    /// <summary>
    /// Obtain information about CIFS home directory search paths associated
    /// with vservers on the system.
    /// </summary>
    [XmlRoot("cifs-home-directory-search-path-get-iter")]
    public partial class CifsHomeDirectorySearchPathGetIter : NaApi<CifsHomeDirectorySearchPathGetIterResult>
    {
        private CifsHomeDirectorySearchPath DesiredAttributesField;
        private global::System.Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private CifsHomeDirectorySearchPath QueryField;
        private string TagField;

        #region Properties
        /// <summary>
        /// <para>
        /// The desired-attributes element.
        /// </para>
        /// </summary>
        [XmlElement("desired-attributes")]
        public CifsHomeDirectorySearchPath DesiredAttributes
        {
            // Desired-attributes and query both use CifsHomeDirectorySearchPath but are separate
            // elements, and setting one does not set the other.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>
        /// The maximum number of records to return in this call. Default: 20.
        /// </para>
        /// </summary>
        [XmlElement("max-records")]
        public System.Nullable<long> MaxRecords
        {
            get { return MaxRecordsField; }
            set
            {
                // Any assignment, null included, raises MaxRecordsSpecified. When it is
                // unassigned, the stated default of 20 applies.
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        /// <summary>
        /// <para>
        /// The query element.
        /// </para>
        /// </summary>
        [XmlElement("query")]
        public CifsHomeDirectorySearchPath Query
        {
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag from previous call.
        /// </para>
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // Set this from the prior result's NextTag. For example, 25 search paths at 20 per
            // call arrive as 20, then 5.
            get { return TagField; }
            set { TagField = value; }
        }
        #endregion

    }

    [XmlRoot("results")]
    public partial class CifsHomeDirectorySearchPathGetIterResult : ApiResult
    {
        private CifsHomeDirectorySearchPath[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;

        #region Properties
        /// <summary>
        /// <para>
        /// The attributes-list element.
        /// </para>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("cifs-home-directory-search-path")]
        public CifsHomeDirectorySearchPath[] AttributesList
        {
            get { return AttributesListField; }
            set { AttributesListField = value; }
        }

        /// <summary>
        /// <para>
        /// Tag for the next call.
        /// </para>
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag
        {
            // Carry this into Tag on the next request to fetch the following page.
            get { return NextTagField; }
            set { NextTagField = value; }
        }

        /// <summary>
        /// <para>
        /// Number of records returned in the API call.
        /// </para>
        /// </summary>
        [XmlElement("num-records")]
        public System.Nullable<long> NumRecords
        {
            // Counts the records in this response only, not all search paths.
            get { return NumRecordsField; }
            set { NumRecordsField = value; }
        }
        #endregion

    }
}
