/*
 * Builds a sis-disable-async request whose only parameter is a volume name, with
 * SisDisableAsyncResult as the reply type.
 */
namespace GaldaLor.Filer.Vserver.Sis {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("sis-disable-async")]
    public class SisDisableAsync : NaApi<SisDisableAsyncResult> {
        private string volumeNameField;
        
        /// <summary>
        /// Left out of the XML when null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.volumeNameField;
            }
            set {
                this.volumeNameField = value;
            }
        }
    }
}
