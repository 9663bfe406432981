using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.NameMapping
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_name-mapping-delete.1.html">na_name-mapping-delete</a></para>
    /// </summary>
    [XmlRoot("name-mapping-delete")]
    public partial class NameMappingDelete : NaApi<NameMappingDeleteResult>
    {
        private string DirectionField;
        private Nullable<int> PositionField;
        /// <summary>
        /// <para>Name mapping file direction.</para>
        /// <para>Possible values:</para>
        /// <list type="bullet">
        /// <item>
        /// <para>
        /// <c>krb_unix_to_win</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>win_unix</c>
        /// </para>
        /// </item>
        /// <item>
        /// <para>
        /// <c>win_to_unix</c>
        /// </para>
        /// </item>
        /// </list>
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
        [XmlElement("direction")]        
        public string Direction
        {
            // Raw string; the documented values are krb_unix_to_win, win_unix and win_to_unix.
            get { return this.DirectionField; }
            set { this.DirectionField = value; }
        }

        /// <summary>
        /// <para>Position within the sequence of rules. The position
        /// is a value from 1 to the number of rules.</para>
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
        [XmlElement("position")]        
        public Nullable<int> Position
        {
            // One-based: with 5 rules the valid range is 1 to 5, and 0 is outside it. This setter
            // sets no Specified flag.
            get { return this.PositionField; }
            set { this.PositionField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public NameMappingDelete() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NameMappingDeleteResult : ApiResult
    {
        /// <summary>
        /// No members; a successful delete returns no data beyond ApiResult.
        /// </summary>
        public NameMappingDeleteResult() : base() {}
    }
}
