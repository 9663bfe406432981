namespace GaldaLor.Filer.System {
    
    /// <summary>
    /// System disks are used by a virtual storage array to store its boot, log, and
    /// core information.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vm-system-disks")]
    public partial class VmSystemDisks : global::GaldaLor.NaSerializable {
        private string VmBootdiskAreaNameField;
        private string VmBootdiskFileNameField;
        private string VmCorediskAreaNameField;
        private string VmCorediskFileNameField;
        private string VmLogdiskAreaNameField;
        private string VmLogdiskFileNameField;
        /// <summary>
        /// The boot, core and log disks each come as an area name and a file name pair. Inside
        /// GaldaLor.Filer, a bare System resolves to the GaldaLor.Filer.System namespace, which is
        /// why framework types in these files are written with global::.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("vm-bootdisk-area-name")]
        public string VmBootdiskAreaName {
            get {
                return this.VmBootdiskAreaNameField;
            }
            set {
                this.VmBootdiskAreaNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vm-bootdisk-file-name")]
        public string VmBootdiskFileName {
            get {
                return this.VmBootdiskFileNameField;
            }
            set {
                this.VmBootdiskFileNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vm-coredisk-area-name")]
        public string VmCorediskAreaName {
            get {
                return this.VmCorediskAreaNameField;
            }
            set {
                this.VmCorediskAreaNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vm-coredisk-file-name")]
        public string VmCorediskFileName {
            get {
                return this.VmCorediskFileNameField;
            }
            set {
                this.VmCorediskFileNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vm-logdisk-area-name")]
        public string VmLogdiskAreaName {
            get {
                return this.VmLogdiskAreaNameField;
            }
            set {
                this.VmLogdiskAreaNameField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vm-logdisk-file-name")]
        public string VmLogdiskFileName {
            get {
                return this.VmLogdiskFileNameField;
            }
            set {
                this.VmLogdiskFileNameField = value;
            }
        }
    }
}
