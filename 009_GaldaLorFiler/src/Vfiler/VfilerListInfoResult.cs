/*
 * Holds the vfiler-list-info reply. XmlSerializer turns each vfiler-info child of the vfilers
 * element into one VfilerInfo, and leaves Vfilers null when vfilers is absent.
 */
namespace GaldaLor.Filer.Vfiler {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class VfilerListInfoResult : global::GaldaLor.ApiResult {
        private VfilerInfo[] VfilersField;
        [global::System.Xml.Serialization.XmlArrayAttribute("vfilers")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("vfiler-info")]
        public VfilerInfo[] Vfilers {
            get {
                return this.VfilersField;
            }
            set {
                this.VfilersField = value;
            }
        }
    }
}
