/*
 * Holds a volume-snapshot-autodelete-attributes element: an enabled switch, a target free-space
 * number and several policy strings such as commitment, trigger, delete order and prefix. The
 * switch and the number are nullable, with Specified flags raised by their setters. The strings
 * are written only when not null.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("volume-snapshot-autodelete-attributes")]
    public partial class VolumeSnapshotAutodeleteAttributes : global::GaldaLor.NaSerializable
    {
        /// <summary>
        /// Commitment, DeferDelete, DeleteOrder, DestroyList and Trigger are all plain strings, so
        /// allowed values are not checked here and any text read from XML is kept.
        /// </summary>
        private string CommitmentField;
        private string DeferDeleteField;
        private string DeleteOrderField;
        private string DestroyListField;
        /// <summary>
        /// IsAutodeleteEnabled has three states, true, false, or null when not given, and its flag
        /// records whether it was set at all.
        /// </summary>
        private global::System.Nullable<bool> IsAutodeleteEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutodeleteEnabledSpecified;
        private string PrefixField;
        /// <summary>
        /// TargetFreeSpace is a nullable int with no range check, so negative or very large values
        /// are stored as given.
        /// </summary>
        private global::System.Nullable<int> TargetFreeSpaceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TargetFreeSpaceSpecified;
        private string TriggerField;
        [global::System.Xml.Serialization.XmlElementAttribute("commitment")]
        public string Commitment {
            get {
                return this.CommitmentField;
            }
            set {
                this.CommitmentField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("defer-delete")]
        public string DeferDelete {
            get {
                return this.DeferDeleteField;
            }
            set {
                this.DeferDeleteField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("delete-order")]
        public string DeleteOrder {
            get {
                return this.DeleteOrderField;
            }
            set {
                this.DeleteOrderField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("destroy-list")]
        public string DestroyList {
            get {
                return this.DestroyListField;
            }
            set {
                this.DestroyListField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("is-autodelete-enabled")]
        public global::System.Nullable<bool> IsAutodeleteEnabled {
            get {
                return this.IsAutodeleteEnabledField;
            }
            set {
                this.IsAutodeleteEnabledField = value;
                // Setting the switch to false still raises the flag, so an explicit false is
                // written rather than dropped.
                this.IsAutodeleteEnabledSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("prefix")]
        public string Prefix {
            get {
                return this.PrefixField;
            }
            set {
                this.PrefixField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("target-free-space")]
        public global::System.Nullable<int> TargetFreeSpace {
            get {
                return this.TargetFreeSpaceField;
            }
            set {
                this.TargetFreeSpaceField = value;
                // As with the switch, assigning null keeps the flag true; clear
                // TargetFreeSpaceSpecified to omit target-free-space.
                this.TargetFreeSpaceSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("trigger")]
        public string Trigger {
            get {
                return this.TriggerField;
            }
            set {
                this.TriggerField = value;
            }
        }
    }
}
