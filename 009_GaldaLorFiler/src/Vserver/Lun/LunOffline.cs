using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_lun-offline.1.html">na_lun-offline</a></para>
    /// </summary>
    [XmlRoot("lun-offline")]
    public partial class LunOffline : NaApi<LunOfflineResult>
    {
        private string PathField;
        /// <summary>
        /// <para>Specifies the path of the LUN to be brought offline.</para>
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
            // Required path of the LUN to take offline; null is not rejected here.
            get { return this.PathField; }
            set { this.PathField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public LunOffline() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class LunOfflineResult : ApiResult
    {
        /// <summary>
        /// No members; success returns no data beyond ApiResult.
        /// </summary>
        public LunOfflineResult() : base() {}
    }
}
