/*
 * Defines the request and response pair for the fcp-port-name-swap call. The request carries two
 * adapter names as strings, each mapped to its own element. The NaApi generic argument ties the
 * request to FcpPortNameSwapResult, which adds no members to ApiResult.
 */
namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    
    
    /// <summary>Request class for fcp-port-name-swap</summary>
    /// <seealso cref="FcpPortNameSwapResult"/>
    [System.Xml.Serialization.XmlRootAttribute("fcp-port-name-swap")]
    public partial class FcpPortNameSwap : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpPortNameSwapResult> {
        private string FcpAdapter1Field;
        private string FcpAdapter2Field;
        
        /// <summary>
        /// Neither adapter member has a Specified flag, so each element's presence depends only on
        /// the string being non-null. XmlSerializer leaves out an element whose string is null, so
        /// an unset adapter is simply absent from the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("fcp-adapter-1")]
        public string FcpAdapter1 {
            get {
                return this.FcpAdapter1Field;
            }
            set {
                this.FcpAdapter1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("fcp-adapter-2")]
        public string FcpAdapter2 {
            get {
                return this.FcpAdapter2Field;
            }
            set {
                this.FcpAdapter2Field = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpPortNameSwap() {
        }
    }
    
    /* Response class for fcp-port-name-swap */
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpPortNameSwapResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpPortNameSwapResult() {
        }
    }
}
