namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Stop the verification of a LUN import.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("lun-import-verify-stop")]
    public partial class LunImportVerifyStop : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Lun.LunImportVerifyStopResult> {
        private string PathField;
        private string VserverField;
        
        /// <summary>
        /// Path of the LUN.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            // Path and Vserver together name the LUN. The same path may exist in another Vserver.
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <summary>
        /// Vserver in which the LUN resides.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            // Must be the Vserver the LUN resides in. Otherwise the path points to a different LUN
            // or to none.
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// The XML returned by the server for this call
    ///&lt;results status="passed"&gt;
    ///&lt;/results&gt;
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class LunImportVerifyStopResult : GaldaLor.ApiResult {
    }
}
