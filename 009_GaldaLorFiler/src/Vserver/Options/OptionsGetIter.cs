using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Options
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_options-get-iter.1.html">na_options-get-iter</a></para>
    /// </summary>
    [XmlRoot("options-get-iter")]
    public partial class OptionsGetIter : NaApi<OptionsGetIterResult>
    {
        private Filer.Vserver.Options.OptionInfo DesiredAttributesField;
        private Nullable<long> MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private Filer.Vserver.Options.OptionInfo QueryField;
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
        public Filer.Vserver.Options.OptionInfo DesiredAttributes
        {
            // Null omits desired-attributes. It uses the same OptionInfo type as Query and the
            // returned records.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// <para>The maximum number of records to return in this call. Default: 20.</para>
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
            // The default is 20 when unset. For example, 50 options read with the default take
            // three calls returning 20, 20 and 10.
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
        public Filer.Vserver.Options.OptionInfo Query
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
            // Null on the first call; afterwards copy NextTag from the previous result.
            get { return this.TagField; }
            set { this.TagField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public OptionsGetIter() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class OptionsGetIterResult : ApiResult
    {
        private Filer.Vserver.Options.OptionInfo[] AttributesListField;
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
        [XmlArrayItem("option-info")]
        [XmlArray("attributes-list")]        
        public Filer.Vserver.Options.OptionInfo[] AttributesList
        {
            // The attributes-list wrapper holds one option-info per record. A missing wrapper
            // leaves the array null.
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
            // Pass this back unchanged as Tag for the next page. Null means no next-tag element
            // was returned.
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }

        /// <summary>
        /// <para>Total number of records in next-tag.</para>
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
        public OptionsGetIterResult() : base() {}
    }
}
