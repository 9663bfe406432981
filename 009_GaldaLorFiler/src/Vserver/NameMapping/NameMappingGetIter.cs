using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.NameMapping
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_name-mapping-get-iter.1.html">na_name-mapping-get-iter</a></para>
    /// </summary>
    [XmlRoot("name-mapping-get-iter")]
    public partial class NameMappingGetIter : NaApi<NameMappingGetIterResult>
    {
        private Filer.Vserver.NameMapping.NameMappingInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.NameMapping.NameMappingInfo QueryField;
        private string TagField;
        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("desired-attributes")]        
        public Filer.Vserver.NameMapping.NameMappingInfo DesiredAttributes
        {
            // Null omits desired-attributes. The NameMappingInfo type is shared with Query and the
            // returned records.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>The maximum number of records to return in this call. Default: 20</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("max-records")]        
        public Nullable<long> MaxRecords
        {
            // The default is 20. For example, 7 mappings fit in one call, and 41 take three calls
            // of 20, 20 and 1.
            get { return this.MaxRecordsField; }
            // Any assignment, null included, sets MaxRecordsSpecified, which XmlSerializer reads
            // to decide whether max-records is written.
            set { this.MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("query")]        
        public Filer.Vserver.NameMapping.NameMappingInfo Query
        {
            // Null omits the query element from the request.
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }

        /// <summary>
        /// <para>Tag from a previous call indicating where to start retrieving records.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("tag")]        
        public string Tag
        {
            // Null on the first call; later calls copy NextTag from the previous result.
            get { return this.TagField; }
            set { this.TagField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public NameMappingGetIter() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NameMappingGetIterResult : ApiResult
    {
        private Filer.Vserver.NameMapping.NameMappingInfo[] AttributesListField;
        private string NextTagField;
        private Nullable<long> NumRecordsField;
        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("name-mapping-info")]        
        public Filer.Vserver.NameMapping.NameMappingInfo[] AttributesList
        {
            // One name-mapping-info per record inside attributes-list. A missing wrapper leaves
            // the array null.
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }

        /// <summary>
        /// <para>This is for internal use only.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("next-tag")]        
        public string NextTag
        {
            // Pass this back unchanged as Tag. Null means the response had no next-tag element.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// <para>Total number of records in next-tag</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>false</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>always</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("num-records")]        
        public Nullable<long> NumRecords
        {
            // No Specified flag is set here. The value is null when num-records is absent.
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when reading the response.
        /// </summary>
        public NameMappingGetIterResult() : base() {}
    }
}
