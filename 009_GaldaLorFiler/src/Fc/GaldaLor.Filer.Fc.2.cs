/*
 * Maps the fc-config-list-iter-end request, which sends one tag string, to a results reply with no
 * members of its own.
 */
namespace GaldaLor.Filer.Fc {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("fc-config-list-iter-end")]
    public class FcConfigListIterEnd : GaldaLor.NaApi<GaldaLor.Filer.Fc.FcConfigListIterEndResult> {
        /// <summary>
        /// A null tag leaves the tag element out of the request.
        /// </summary>
        private string tagField;
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcConfigListIterEndResult : GaldaLor.ApiResult {
    }
}
