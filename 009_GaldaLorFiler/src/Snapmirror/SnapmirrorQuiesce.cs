/*
 * Defines a quiesce request that carries only a destination location, paired through NaApi with a
 * reply type.
 */
namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-quiesce")]
    public partial class SnapmirrorQuiesce : NaApi<SnapmirrorQuiesceResult> {
        private string DestinationLocationField;
        
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply class declares no members of its own, so it holds only what ApiResult carries.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorQuiesceResult : ApiResult {
    }
}
