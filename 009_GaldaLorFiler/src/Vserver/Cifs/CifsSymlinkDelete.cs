namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: cifs-symlink-delete<br/>
    /// </summary>
    /// <remarks>
    /// Deletes a symlink entry from vserver map file.<br/>
    /// Input Paramteres:<br/>
    /// *unix-path(string, optional) - The absolute
    /// unix path for the file whose symlink
    /// is being deleted.
    /// <br/>
    /// Output Parameters: NONE
    /// </remarks>
    [XmlRoot("cifs-symlink-delete")]
    public partial class CifsSymlinkDelete : NaApi<CifsSymlinkDeleteResult> {
        private string UnixPathField;
        
        /// <summary>
        /// Gets or sets the "unix-path" element.<br/>
        /// </summary>
        [XmlElement("unix-path")]
        public string UnixPath {
            // The absolute unix path of the file whose symlink entry is removed from the vserver
            // map file.
            get {
                return this.UnixPathField;
            }
            set {
                this.UnixPathField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: cifs-symlink-delete<br/>
    /// </summary>
    [XmlRoot("results")]
    public class CifsSymlinkDeleteResult : ApiResult {
    }
}
