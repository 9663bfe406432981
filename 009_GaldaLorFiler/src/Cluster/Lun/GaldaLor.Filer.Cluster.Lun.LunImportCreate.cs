/*
 * Maps the lun-import-create request to three string elements, foreign-disk, path and vserver, and
 * names LunImportCreateResult as its reply type.
 */
namespace GaldaLor.Filer.Cluster.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("lun-import-create")]
    public partial class LunImportCreate : GaldaLor.NaApi <GaldaLor.Filer.Cluster.Lun.LunImportCreateResult>{
        /// <summary>
        /// None of the three strings is checked or flagged. Each is written when non-null and left
        /// out when null, so a request built without one simply lacks that element.
        /// </summary>
        private string ForeignDiskField;
        private string PathField;
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("foreign-disk")]
        public string ForeignDisk {
            get {
                return this.ForeignDiskField;
            }
            set {
                this.ForeignDiskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }

    }
}
