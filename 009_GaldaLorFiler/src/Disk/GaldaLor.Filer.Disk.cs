/*
 * Defines the disk-replace-stop request, which carries a single disk string, and its empty
 * ApiResult reply, linked through the NaApi type argument.
 */
namespace GaldaLor.Filer.Disk {
    using System = global::System;
    using global::System.Xml.Serialization;

    // API Class
    [System.Xml.Serialization.XmlRootAttribute("disk-replace-stop", Namespace="", IsNullable=false)]
    public partial class DiskReplaceStop : global::GaldaLor.NaApi<global::GaldaLor.Filer.Disk.DiskReplaceStopResult> {
        private string DiskField;
        
        [System.Xml.Serialization.XmlElementAttribute("disk", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Disk {
            get {
                return this.DiskField;
            }
            set {
                this.DiskField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds nothing, so a reply is read only into ApiResult's members.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class DiskReplaceStopResult : global::GaldaLor.ApiResult {
    }
}
