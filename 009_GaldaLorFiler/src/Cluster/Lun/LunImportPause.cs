namespace GaldaLor.Filer.Cluster.Lun
{
    using global::GaldaLor.Filer.Cluster.Lun;
    
    /// <summary>
    /// Pauses/Stops the data transfer from source to this LUN.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("lun-import-pause")]
    public partial class LunImportPause : NaApi<LunImportPauseResult>
    {
        private string PathField;
        private string VserverField;
        /// <summary>
        /// The source file path set with lun import create.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path
        {
            get
            {
                // Path and Vserver together pick the import to pause, and a null in either omits
                // its element. The reply type adds no members of its own.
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
