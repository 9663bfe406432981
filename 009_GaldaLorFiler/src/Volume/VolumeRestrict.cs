/*
 * Defines a volume restrict request with a name and an optional delay. It is paired through NaApi
 * with a reply type that adds no members. Only the delay has a Specified flag, which its setter
 * raises.
 */
namespace GaldaLor.Filer.Volume {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("volume-restrict")]
    public partial class VolumeRestrict : NaApi<VolumeRestrictResult> {
        /// <summary>
        /// The delay stays null and unsent until assigned. After any assignment, including zero,
        /// the element is written.
        /// </summary>
        private global::System.Nullable<long> CifsDelayField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CifsDelaySpecified;
        /// <summary>
        /// The name has no flag. A null name is left out of the request.
        /// </summary>
        private string NameField;
        
        [System.Xml.Serialization.XmlElementAttribute("cifs-delay")]
        public System.Nullable<long> CifsDelay {
            get {
                return this.CifsDelayField;
            }
            set {
                this.CifsDelayField = value;
                this.CifsDelaySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply declares nothing beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VolumeRestrictResult : ApiResult {
    }
}
