/*
 * Maps the qtree-list-iter-end request, which carries one tag string, to a results reply with no
 * members beyond ApiResult.
 */
namespace GaldaLor.Filer.Qtree {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("qtree-list-iter-end")]
    public class QtreeListIterEnd : GaldaLor.NaApi<GaldaLor.Filer.Qtree.QtreeListIterEndResult> {
        /// <summary>
        /// A null tag is left out of the serialized request.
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
    public class QtreeListIterEndResult : GaldaLor.ApiResult {
    }
}
