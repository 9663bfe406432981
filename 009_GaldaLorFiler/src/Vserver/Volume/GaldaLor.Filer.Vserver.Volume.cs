/*
 * Defines requests for volume-online and volume-clone-split-estimate, each an NaApi carrying one
 * name string. It also defines the empty ApiResult reply used for volume-online.
 */
namespace GaldaLor.Filer.Vserver.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-online", Namespace="", IsNullable=false)]
    public partial class VolumeOnline : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Volume.VolumeOnlineResult> {
        private string NameField;
        
        [System.Xml.Serialization.XmlElementAttribute("name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class VolumeOnlineResult : global::GaldaLor.ApiResult {
    }
    
    [System.Xml.Serialization.XmlRootAttribute("volume-clone-split-estimate", Namespace="", IsNullable=false)]
    public partial class VolumeCloneSplitEstimate : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Volume.VolumeCloneSplitEstimateResult> {
        /// <summary>
        /// The element here is named volume, while VolumeOnline uses name for the same kind of
        /// string.
        /// </summary>
        private string VolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("volume", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
}
