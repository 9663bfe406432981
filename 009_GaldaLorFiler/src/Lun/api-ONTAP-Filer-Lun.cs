namespace GaldaLor.Filer.Lun {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("lun-port-has-scsi-reservations", Namespace="", IsNullable=false)]
    public partial class LunPortHasScsiReservations : GaldaLor.NaApi<GaldaLor.Filer.Lun.LunPortHasScsiReservationsResult> {
        private string PathField;
        private string PortnameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("portname")]
        public string Portname {
            get {
                return this.PortnameField;
            }
            set {
                this.PortnameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class LunPortHasScsiReservationsResult : GaldaLor.ApiResult {
        private global::System.Nullable<bool> IsReservationHeldField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-reservation-held")]
        public System.Nullable<bool> IsReservationHeld {
            get {
                return this.IsReservationHeldField;
            }
            set {
                this.IsReservationHeldField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("conflicting-luns-list", Namespace="", IsNullable=false)]
    public partial class ConflictingLunsList : GaldaLor.NaSerializable {
        private string ConflictLunPathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("conflict-lun-path")]
        public string ConflictLunPath {
            get {
                return this.ConflictLunPathField;
            }
            set {
                this.ConflictLunPathField = value;
            }
        }
    }
}
