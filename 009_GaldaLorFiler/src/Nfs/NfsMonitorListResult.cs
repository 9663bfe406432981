namespace GaldaLor.Filer.Nfs
{
    using global::System.Xml.Serialization;
 

    /// <summary>
    ///Get a list of all clients and their identified NFS requests
    /// <para>Element List: <list type="bullet">
    /// <item>string[] hosts</item>
    /// </list></para>
    /// </summary>
    
    [XmlRoot("results")]
    public partial class NfsMonitorListResult: ApiResult
    {
        private string[] HostsField;
        /// <summary>
        ///NFS requests for all clients.
        ///</summary>
        
        [XmlArray("hosts")]
        [XmlArrayItem("hostaddr")]
        public string[] Hosts
        {
            // Each host address arrives as a hostaddr child of hosts and is kept as an unparsed
            // string.
            get { return HostsField; }
            set { HostsField = value; }
        }
    }
}
