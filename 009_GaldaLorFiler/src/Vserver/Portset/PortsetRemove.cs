using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Portset
{
    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// <para>See also: <a href="https://library.galdalor.com/ecmdocs/ECMP1217257/html/man1/na_portset-remove.1.html">na_portset-remove</a></para>
    /// </summary>
    [XmlRoot("portset-remove")]
    public partial class PortsetRemove : NaApi<PortsetRemoveResult>
    {
        private string PortsetNameField;
        private string PortsetPortNameField;
        /// <summary>
        /// <para>Name of the portset</para>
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
        [XmlElement("portset-name")]        
        public string PortsetName
        {
            // Required, along with PortsetPortName; null is not rejected here.
            get { return this.PortsetNameField; }
            set { this.PortsetNameField = value; }
        }

        /// <summary>
        /// <para>This parameter is used to specify name of the port
        /// which is to be removed</para>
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
        [XmlElement("portset-port-name")]        
        public string PortsetPortName
        {
            // Names the one port to take out of the portset; a single call removes one port.
            get { return this.PortsetPortNameField; }
            set { this.PortsetPortNameField = value; }
        }

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor.
        /// </summary>
        public PortsetRemove() : base() {}
    }

    /// <summary>
    /// <para>The documentation is usually being worded in the context of running a GaldaLor CLI command.</para>
    /// <para>The corresponding NaElement API request XML will be similar to the provided PowerShell sample.</para>
    /// </summary>
    [XmlRoot("results")]
    public partial class PortsetRemoveResult : ApiResult
    {
        /// <summary>
        /// No members; a successful remove returns no data beyond ApiResult.
        /// </summary>
        public PortsetRemoveResult() : base() {}
    }
}
