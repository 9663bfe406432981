/*
 * Reply for snapmirror-get under <results>, exposing the returned SnapmirrorInfo as Attributes.
 */
namespace GaldaLor.Filer.Cluster.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorGetResult : GaldaLor.ApiResult {
        /// <summary>
        /// Stays null when no &lt;attributes&gt; element is present in the reply.
        /// </summary>
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo AttributesField;
        
        /// <summary>
        /// Parameterless constructor for XmlSerializer.
        /// </summary>
        public SnapmirrorGetResult() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo Attributes {
            get {
                return AttributesField;
            }
            set {
                AttributesField = value;
            }
        }
    }
}
