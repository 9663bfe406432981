using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_lun-unmap.1.html">na_lun-unmap</a></para>
    /// </summary>
    [XmlRoot("lun-unmap")]
    public partial class LunUnmap : NaApi<LunUnmapResult>
    {
        private string InitiatorGroupField;
        private string PathField;
        /// <summary>
        /// <para>The name of the initiator group. Device mapping
        /// entries for devices mapped to this initiator group
        /// are removed for the specified LUN.</para>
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
        [XmlElement("initiator-group")]        
        public string InitiatorGroup
        {
            // Required; only mappings to this initiator group are removed for the LUN, and
            // mappings to other groups stay in place.
            get { return this.InitiatorGroupField; }
            set { this.InitiatorGroupField = value; }
        }

        /// <summary>
        /// <para>LUN path of the entry to remove.</para>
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
            // Required LUN path; together with InitiatorGroup it picks the mapping entry to
            // remove.
            get { return this.PathField; }
            set { this.PathField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public LunUnmap() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class LunUnmapResult : ApiResult
    {
        /// <summary>
        /// No members; a successful unmap returns no data beyond ApiResult.
        /// </summary>
        public LunUnmapResult() : base() {}
    }
}
