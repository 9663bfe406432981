/*
 * Reply for sis-status under <results>, exposing a DenseStatus array read from a <sis-object>
 * wrapper of <dense-status> items.
 */
namespace GaldaLor.Filer.Cluster.Sis {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SisStatusResult : GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply has no &lt;sis-object&gt; element, and a zero-length array when the
        /// wrapper is present but empty.
        /// </summary>
        private GaldaLor.Filer.Cluster.Sis.DenseStatus[] SisObjectField;
        
        public SisStatusResult() {
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("sis-object")]
        [System.Xml.Serialization.XmlArrayItemAttribute("dense-status")]
        public GaldaLor.Filer.Cluster.Sis.DenseStatus[] SisObject {
            get {
                return SisObjectField;
            }
            set {
                SisObjectField = value;
            }
        }
    }
}
