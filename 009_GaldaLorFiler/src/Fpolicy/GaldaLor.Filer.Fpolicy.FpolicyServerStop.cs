/*
 * Defines the request and response pair for the fpolicy-server-stop call. The request names a
 * policy and a server IP as plain strings, mapped to policy-name and server-ip. The NaApi generic
 * argument links it to FpolicyServerStopResult, which adds nothing beyond ApiResult.
 */
namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    
    
    /// <summary>Request class for fpolicy-server-stop</summary>
    /// <seealso cref="FpolicyServerStopResult"/>
    [System.Xml.Serialization.XmlRootAttribute("fpolicy-server-stop")]
    public partial class FpolicyServerStop : GaldaLor.NaApi<GaldaLor.Filer.Fpolicy.FpolicyServerStopResult> {
        private string PolicyNameField;
        private string ServerIpField;
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        /// <summary>
        /// The address is kept as an unparsed string and no format check happens here, so any text
        /// set is serialized exactly as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("server-ip")]
        public string ServerIp {
            get {
                return this.ServerIpField;
            }
            set {
                this.ServerIpField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public FpolicyServerStop() {
        }
    }
    
    /* Response class for fpolicy-server-stop */
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FpolicyServerStopResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public FpolicyServerStopResult() {
        }
    }
}
