#pragma warning disable 1591

namespace GaldaLor.Filer.Portset {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("portset-list-info")]
    public partial class PortsetListInfo : GaldaLor.NaApi<PortsetListInfoResult> {
        
        /// <summary>
        /// A null name leaves the portset-name element out, since XmlSerializer skips null strings.
        /// </summary>
        private string PortsetNameField;

        [System.Xml.Serialization.XmlElementAttribute("portset-name")]
        public string PortsetName {
            get {
                return this.PortsetNameField;
            }
            set {
                this.PortsetNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class PortsetListInfoResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Written as a portset-sets wrapper holding one portset-info child per entry; read back as
        /// null when the wrapper is missing.
        /// </summary>
        private PortsetInfo[] PortsetSetsField;

        [System.Xml.Serialization.XmlArrayItemAttribute("portset-info")]
        [System.Xml.Serialization.XmlArrayAttribute("portset-sets")]
        public PortsetInfo[] PortsetSets {
            get {
                return this.PortsetSetsField;
            }
            set {
                this.PortsetSetsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("portset-create")]
    public partial class PortsetCreate : GaldaLor.NaApi<PortsetCreateResult> {
        
        private string PortsetNameField;
        
        private string PortsetTypeField;

        [System.Xml.Serialization.XmlElementAttribute("portset-name")]
        public string PortsetName {
            get {
                return this.PortsetNameField;
            }
            set {
                this.PortsetNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("portset-type")]
        public string PortsetType {
            get {
                return this.PortsetTypeField;
            }
            set {
                this.PortsetTypeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class PortsetCreateResult : GaldaLor.ApiResult {
    }
}

#pragma warning restore 1591
