/*
 * Reply wrapper whose single system-info child XmlSerializer deserializes into one SystemInfo
 * object.
 */
namespace GaldaLor.Filer.System {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemGetInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Null when the results element has no system-info child; nothing here supplies a default.
        /// </summary>
        private SystemInfo SystemInfoField;
        /// <summary>
        /// system-info contains information about the system.
        /// 
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("system-info")]
        public SystemInfo SystemInfo {
            get {
                return this.SystemInfoField;
            }
            set {
                this.SystemInfoField = value;
            }
        }
    }
}
