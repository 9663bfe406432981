namespace GaldaLor.Filer.Cluster.Lun
{
    using global::GaldaLor.Filer.Cluster.Lun;
    
    /// <summary>
    /// Sets and modifies lun import throttle related options on a source file.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("lun-import-throttle")]
    public partial class LunImportThrottle : NaApi<LunImportThrottleResult>
    {
        private decimal MaxThroughputLimitField;
        private string PathField;
        private string VserverField;
        /// <summary>
        /// Post this changes, import will not exceed this speed.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("max-throughput-limit")]
        public decimal MaxThroughputLimit
        {
            get
            {
                // This is a non-nullable decimal, so it holds 0m until assigned. The setter marks
                // no Specified flag, unlike the nullable members elsewhere in these requests.
                return this.MaxThroughputLimitField;
            }
            set
            {
                this.MaxThroughputLimitField = value;
            }
        }
        
        /// <summary>
        /// The source file path set with lun import create.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path
        {
            get
            {
                // Path and Vserver together name the import. A null in either one omits that
                // element from the request.
                return this.PathField;
            }
            set
            {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// vserver name to which this source file belongs.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
