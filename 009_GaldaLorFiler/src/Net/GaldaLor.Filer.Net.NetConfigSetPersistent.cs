/*
 * Defines the request and response pair for the net-config-set-persistent call. The request nests
 * one NetConfigInfo object under a net-config-info element. Its NaApi generic argument names
 * NetConfigSetPersistentResult, which adds no members to ApiResult.
 */
namespace GaldaLor.Filer.Net {
    using System = global::System;
    
    
    /// <summary>Request class for net-config-set-persistent</summary>
    /// <seealso cref="NetConfigSetPersistentResult"/>
    [System.Xml.Serialization.XmlRootAttribute("net-config-set-persistent")]
    public partial class NetConfigSetPersistent : GaldaLor.NaApi<GaldaLor.Filer.Net.NetConfigSetPersistentResult> {
        private GaldaLor.Filer.Net.NetConfigInfo NetConfigInfoField;
        
        /// <summary>
        /// The nested object is serialized in place, with its own members as child elements of
        /// net-config-info. Leaving it null omits that element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("net-config-info")]
        public GaldaLor.Filer.Net.NetConfigInfo NetConfigInfo {
            get {
                return this.NetConfigInfoField;
            }
            set {
                this.NetConfigInfoField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public NetConfigSetPersistent() {
        }
    }
    
    /* Response class for net-config-set-persistent */
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetConfigSetPersistentResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public NetConfigSetPersistentResult() {
        }
    }
}
