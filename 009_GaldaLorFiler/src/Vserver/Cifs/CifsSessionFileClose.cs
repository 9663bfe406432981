namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Closes a file opened by the CIFS client. The session-id,
    /// file-id and node name are required to uniquely identify a 
    /// file open session.
    /// <br>
    /// To retrieve the file-id use the 
    /// cifs-session-file-get-iter API.
    /// <br>
    /// Status code reponses returned by this API can be any
    /// that are returned by vfiler_lock.
    /// <br>
    /// Performance impact: Low
    /// <br>
    /// Failure scenarios:
    /// <ul>
    /// <li> 
    /// Could not find struct unode for path
    /// The file path does
    /// not exist or path is not /vol.
    /// </li>
    /// <li> 
    /// File lock not taken
    /// File could not be locked.
    /// </li>
    /// </ul>
    /// </summary>
    [XmlRoot("cifs-session-file-close")]
    public partial class CifsSessionFileClose : NaApi<CifsSessionFileCloseResult> {
        private long? ConnectionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConnectionIdSpecified;
        private decimal? FileIdField;
        private string NodeField;
        private decimal? SessionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionIdSpecified;
        
        /// <summary>
        /// Connection-id of the cifs-session. This can be obtained from
        /// the cifs-session-connection-get-iter API.
        /// </summary>
        [XmlElement("connection-id")]
        public long? ConnectionId {
            get {
                return this.ConnectionIdField;
            }
            set {
                this.ConnectionIdField = value;
                // Comes from cifs-session-connection-get-iter. Assigning marks the element as
                // specified, even for null.
                this.ConnectionIdSpecified = true;
            }
        }
        
        /// <summary>
        /// File ID of the open file instance.
        /// </summary>
        [XmlElement("file-id")]
        public decimal? FileId {
            // Comes from cifs-session-file-get-iter. Using decimal instead of long lets ids above
            // 9,223,372,036,854,775,807 round-trip. This setter sets no Specified flag.
            get {
                return this.FileIdField;
            }
            set {
                this.FileIdField = value;
            }
        }
        
        /// <summary>
        /// The node name which the open file instance belongs to.
        /// Returned 
        /// earlier by the CLonesCifsSessionNativeFileDetailsIterStart API.
        /// </summary>
        [XmlElement("node")]
        public string Node {
            // Needed together with session-id and file-id; the three together name one open-file
            // instance.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Session ID that created the open file instance.
        /// This can be obtained from cifs-session-get-iter API.
        /// Returned 
        /// earlier by the CLonesCifsSessionNativeFileDetailsIterStart API.
        /// </summary>
        [XmlElement("session-id")]
        public decimal? SessionId {
            get {
                return this.SessionIdField;
            }
            set {
                this.SessionIdField = value;
                // Uses the same decimal type as CifsSession.SessionId, so a value read there can
                // be passed straight in. Assigning marks the element as specified, even for null.
                this.SessionIdSpecified = true;
            }
        }
    }
    
    [XmlRoot("results")]
    public class CifsSessionFileCloseResult : ApiResult {}
}
