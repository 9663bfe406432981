/*
 * Defines the request and response pair for the fcp-adapter-zone-list-iter-end call. The request
 * carries one tag element, and the NaApi generic argument names FcpAdapterZoneListIterEndResult as
 * its response type. That response is read from a results root element and adds no members of its
 * own to ApiResult.
 */
namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    
    
    /// <summary>Request class for fcp-adapter-zone-list-iter-end</summary>
    /// <seealso cref="FcpAdapterZoneListIterEndResult"/>
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-zone-list-iter-end")]
    public partial class FcpAdapterZoneListIterEnd : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpAdapterZoneListIterEndResult> {
        private string TagField;
        
        /// <summary>
        /// A null Tag leaves the tag element out of the serialized request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("tag")]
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
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpAdapterZoneListIterEndResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpAdapterZoneListIterEndResult() {
        }
    }
}
