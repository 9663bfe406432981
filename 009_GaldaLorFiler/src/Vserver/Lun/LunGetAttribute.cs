using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_lun-get-attribute.1.html">na_lun-get-attribute</a></para>
    /// </summary>
    [XmlRoot("lun-get-attribute")]
    public partial class LunGetAttribute : NaApi<LunGetAttributeResult>
    {
        private string NameField;
        private string PathField;
        /// <summary>
        /// <para>Specifies the name of the property to get a custom
        /// block on the LUN. This is meant for public use on proprietary
        /// LUNs. Using name of the property as supplied in the LUN create
        /// custom block.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("name")]        
        public string Name
        {
            // Required; the property name as supplied when the custom block was created on the
            // LUN.
            get { return this.NameField; }
            set { this.NameField = value; }
        }

        /// <summary>
        /// <para>Specifies the LUN path.</para>
        /// <para>Attributes:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// Required: <c>true</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// Returned: <c>never</c>
        /// </para>
        /// </item>
        /// </list>
        /// </summary>
        [XmlElement("path")]        
        public string Path
        {
            // Required LUN path identifying which LUN to read the attribute from.
            get { return this.PathField; }
            set { this.PathField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public LunGetAttribute() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class LunGetAttributeResult : ApiResult
    {
        private string ValueField;
        /// <summary>
        /// <para>Specifies the value, if the LUN has a value that
        /// is set using name.</para>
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
        [XmlElement("value")]        
        public string Value
        {
            // Null when the LUN has no value set under that name, or when the element is absent.
            get { return this.ValueField; }
            set { this.ValueField = value; }
        }

        /// <summary>
        /// XmlSerializer calls this constructor when reading the response.
        /// </summary>
        public LunGetAttributeResult() : base() {}
    }
}
