using System.Xml.Serialization;
namespace GaldaLor.Filer.Vfiler
{
    /// <summary>
    /// Add storage to an active vFiler unit and make the storage visible over the network.
    /// To see the complete list of storage resources added to the vFiler unit, use the vfiler-get-allowed-storage API.
    /// &lt;ul>
    /// &lt;li>&lt;b>Minimum API version:&lt;/b> 1.9&lt;/li>
    /// &lt;/ul>
    /// &lt;br>API version 1.9 applies to 7-Mode.&lt;br>
    /// </summary>
    [XmlRoot("vfiler-add-storage")]
    public partial class VfilerAddStorage : NaApi<VfilerAddStorageResult>
    {
        private string StoragePathField;
        private string VfilerField;
        /// <summary>
        /// Full path of the storage resource (at the vFiler context) to be added to the vFiler unit. This includes all files and directories of the storage resource. 
        /// </summary>
        [XmlElement("storage-path")]
        public string StoragePath
        {
            // The path is read in the vFiler's own context, not the host's. It is sent unchanged
            // without any path checks here.
            get { return this.StoragePathField;}
            set { this.StoragePathField = value;}
        }
        
        /// <summary>
        /// Name of the vFiler unit to which the storage is added.
        /// </summary>
        [XmlElement("vfiler")]
        public string Vfiler
        {
            // The summary requires an active vFiler unit; nothing here checks its state.
            get { return this.VfilerField;}
            set { this.VfilerField = value;}
        }
        
    }

    ///<summary>Results for the vfiler-add-storage API</summary>
    [XmlRoot("results")]
    public partial class VfilerAddStorageResult : ApiResult
    {
    }
}
