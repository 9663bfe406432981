/*
 * Defines the request and response pair for the fcp-wwpnalias-get-alias-info call. The request
 * sends an alias string and a WWPN string as separate elements. The response, rooted at results,
 * returns a list of AliasesInfo records. The NaApi generic argument is what binds the request to
 * this response type.
 */
namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    
    
    /// <summary>Request class for fcp-wwpnalias-get-alias-info</summary>
    /// <seealso cref="FcpWwpnaliasGetAliasInfoResult"/>
    [System.Xml.Serialization.XmlRootAttribute("fcp-wwpnalias-get-alias-info")]
    public partial class FcpWwpnaliasGetAliasInfo : GaldaLor.NaApi<GaldaLor.Filer.Fcp.FcpWwpnaliasGetAliasInfoResult> {
        private string AliasField;
        private string WwpnField;
        
        /// <summary>
        /// Alias and Wwpn are independent strings, and nothing here requires either one. A null
        /// value just omits its element from the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("alias")]
        public string Alias {
            get {
                return this.AliasField;
            }
            set {
                this.AliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wwpn")]
        public string Wwpn {
            get {
                return this.WwpnField;
            }
            set {
                this.WwpnField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpWwpnaliasGetAliasInfo() {
        }
    }
    
    /* Response class for fcp-wwpnalias-get-alias-info */
    /// <summary>Response class for fcp-wwpnalias-get-alias-info, which contains:
    /// <p />
    /// <para>
    /// "aliases": WWPN alias list.
    /// </para></summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FcpWwpnaliasGetAliasInfoResult : GaldaLor.ApiResult {
        /// <summary>
        /// Serialized as an aliases wrapper element that holds one aliases-info child per entry. An
        /// empty wrapper yields a zero-length array, while a missing wrapper leaves this null, so
        /// readers should check for null before iterating.
        /// </summary>
        private GaldaLor.Filer.Fcp.AliasesInfo[] AliasesField;
        
        ///<summary>
        /// Gets/Sets Aliases
        ///</summary>
        [System.Xml.Serialization.XmlArrayItem("aliases-info")]
        [System.Xml.Serialization.XmlArray("aliases")]
        public GaldaLor.Filer.Fcp.AliasesInfo[] Aliases {
            get {
                return this.AliasesField;
            }
            set {
                this.AliasesField = value;
            }
        }
   
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public FcpWwpnaliasGetAliasInfoResult() {
        }
    }
}
