namespace GaldaLor.Filer.Vserver.Nfs
{
    using GaldaLor;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Nfs;
    
    /// <summary>
    /// Delete the specified rule(s) from the exports cache, and update the vserver-export-rules file on disk. 
    /// <p> Implements WSDL: 8.3P1.filer/vserver.summary creation version of: 
    /// nfs-exportfs-delete-rules</summary>
    [XmlRoot("results")]
    public partial class NfsExportfsDeleteRulesResult : ApiResult
    {
        private PathnameInfo[] DeletedPathnamesField;
        private PathnameInfo[] UnexportedPathnamesField;
        
        /// <summary>
        /// List of paths that were deleted on the cluster. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("deleted-pathnames")]
        [XmlArrayItem("pathname-info")]
        public PathnameInfo[] DeletedPathnames
        {
            get
            {
                // DeletedPathnames is null when the response has no deleted-pathnames element.
                return DeletedPathnamesField;
            }
            set
            {
                DeletedPathnamesField = value;
            }
        }
        
        /// <summary>
        /// List of exported pathnames among those requested to be removed that were not found on the NFS server. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlArray("unexported-pathnames")]
        [XmlArrayItem("pathname-info")]
        public PathnameInfo[] UnexportedPathnames
        {
            get
            {
                // A requested path that was not found ends up here instead of in DeletedPathnames,
                // so a call can return with entries in this list and none deleted.
                return UnexportedPathnamesField;
            }
            set
            {
                UnexportedPathnamesField = value;
            }
        }
    }
}
