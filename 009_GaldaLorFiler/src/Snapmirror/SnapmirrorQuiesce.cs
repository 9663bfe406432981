namespace GaldaLor.Filer.Snapmirror {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("snapmirror-quiesce")]
    public partial class SnapmirrorQuiesce : NaApi<SnapmirrorQuiesceResult> {
        private string DestinationLocationField;
        
        /// <summary>
        /// The destination location is the only input, sent as plain text. A null value omits it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorQuiesceResult : ApiResult {
    }
}
