using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Nis
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_nis-destroy.1.html">na_nis-destroy</a></para>
    /// </summary>
    [XmlRoot("nis-destroy")]
    public partial class NisDestroy : NaApi<NisDestroyResult>
    {
        private string NisDomainField;
        /// <summary>
        /// <para>This specifies NIS domain name this Vserver is
        /// associated with. NIS name service is removed from the
        /// name service switch table for the specified NIS domain name.
        /// This indicates the NIS domain name this Vserver is 
        /// associated with.</para>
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
        [XmlElement("nis-domain")]        
        public string NisDomain
        {
            // Required; this is the NIS domain whose name service entry is removed from the switch
            // table.
            get { return this.NisDomainField; }
            set { this.NisDomainField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public NisDestroy() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NisDestroyResult : ApiResult
    {
        /// <summary>
        /// No members; a successful removal returns no data beyond ApiResult.
        /// </summary>
        public NisDestroyResult() : base() {}
    }
}
