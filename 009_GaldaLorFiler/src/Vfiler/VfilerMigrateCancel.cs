/*
 * Defines a migration cancel request paired with a reply type that adds no members. It carries two
 * nullable booleans and a nested location object. Each boolean has a Specified flag that its
 * setter raises. That lets XmlSerializer leave an unset value out instead of sending false.
 */
namespace GaldaLor.Filer.Vfiler {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("vfiler-migrate-cancel")]
    public partial class VfilerMigrateCancel : NaApi<VfilerMigrateCancelResult> {
        /// <summary>
        /// Force stays null and unsent until assigned. After any assignment, including false, the
        /// element is written.
        /// </summary>
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        /// <summary>
        /// The remote location is a nested object. It is written as a remote-vfiler-location child
        /// only when it is not null.
        /// </summary>
        private VfilerLocation RemoteVfilerLocationField;
        private global::System.Nullable<bool> UseSecureCommandChannelField;
        /// <summary>
        /// Once UseSecureCommandChannel is assigned, this flag stays true. Clear it by hand to stop
        /// the element from being sent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UseSecureCommandChannelSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("remote-vfiler-location")]
        public VfilerLocation RemoteVfilerLocation {
            get {
                return this.RemoteVfilerLocationField;
            }
            set {
                this.RemoteVfilerLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("use-secure-command-channel")]
        public System.Nullable<bool> UseSecureCommandChannel {
            get {
                return this.UseSecureCommandChannelField;
            }
            set {
                this.UseSecureCommandChannelField = value;
                this.UseSecureCommandChannelSpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class VfilerMigrateCancelResult : ApiResult {
    }
}
