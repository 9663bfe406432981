namespace GaldaLor.Filer.Fcp {
    
    
    /// <summary>Request class for fcp-adapter-zone-list-iter-end</summary>
    /// <seealso cref="FcpAdapterZoneListIterEndResult"/>
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-adapter-zone-list-iter-end")]
    public partial class FcpAdapterZoneListIterEnd : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpAdapterZoneListIterEndResult> {
        private string TagField;
        
        /// <summary>
        /// The tag is sent back as given. A null tag omits the element and leaves the request root
        /// empty.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpAdapterZoneListIterEnd() {
        }
    }
    
    /* Response class for fcp-adapter-zone-list-iter-end */
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpAdapterZoneListIterEndResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpAdapterZoneListIterEndResult() {
        }
    }
}
