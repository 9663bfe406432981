/*
 * Defines a request and its result for listing SnapLock retention details by file. The request
 * wraps its Pathnames array in a pathnames element, with one pathname-info child per item. The
 * reply is read from a results root, and its file-retention-info children under
 * file-retention-details fill FileRetentionDetails. The two classes share no state; the request's
 * generic argument ties it to this result type.
 */
namespace GaldaLor.Filer.Snaplock {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Required input: <param name="pathnames"></para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("file-snaplock-retention-time-list-info")]
    public partial class FileSnaplockRetentionTimeListInfo : GaldaLor.NaApi<GaldaLor.Filer.Snaplock.FileSnaplockRetentionTimeListInfoResult> {
        private GaldaLor.Filer.Snaplock.PathnameInfo[] PathnamesField;
        
        
        /// <summary>
        /// A null array writes no pathnames element at all, while an empty array writes an empty
        /// one. Two items, for example, give a pathnames element with two pathname-info children,
        /// in array order.
        /// </summary>
        [System.Xml.Serialization.XmlArray("pathnames")]
        [System.Xml.Serialization.XmlArrayItem("pathname-info")]
        public GaldaLor.Filer.Snaplock.PathnameInfo[] Pathnames {
            get {
                return this.PathnamesField;
            }
            set {
                this.PathnamesField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class FileSnaplockRetentionTimeListInfoResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Snaplock.FileRetentionInfo[] FileRetentionDetailsField;
        
        
        /// <summary>
        /// Stays null if the reply has no file-retention-details element. The serializer builds the
        /// array from the children it finds, and nothing here matches entries to the request's
        /// Pathnames by position or count.
        /// </summary>
        [System.Xml.Serialization.XmlArray("file-retention-details")]
        [System.Xml.Serialization.XmlArrayItem("file-retention-info")]
        public GaldaLor.Filer.Snaplock.FileRetentionInfo[] FileRetentionDetails {
            get {
                return this.FileRetentionDetailsField;
            }
            set {
                this.FileRetentionDetailsField = value;
            }
        }
    }
}
