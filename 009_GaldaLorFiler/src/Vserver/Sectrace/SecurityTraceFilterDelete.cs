/*
 * Builds a security-trace-filter-delete request with a single index parameter, typed to
 * SecurityTraceFilterDeleteResult.
 */
namespace GaldaLor.Filer.Vserver.Sectrace {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("security-trace-filter-delete")]
    public class SecurityTraceFilterDelete : NaApi<SecurityTraceFilterDeleteResult> {
        private long? indexField;
        
        /// <summary>
        /// Unlike SecurityTraceFilterAttributes.Index, this long? has no Specified flag, so whether
        /// it is written depends only on the nullable value.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("index")]
        public long? Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
            }
        }
    }
}
