namespace GaldaLor.Filer.Fc {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Ends the fc-config list iteration named by Tag. The reply carries nothing beyond ApiResult.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("fc-config-list-iter-end")]
    public class FcConfigListIterEnd : GaldaLor.NaApi<GaldaLor.Filer.Fc.FcConfigListIterEndResult> {
        private string tagField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcConfigListIterEndResult : GaldaLor.ApiResult {
    }
}
