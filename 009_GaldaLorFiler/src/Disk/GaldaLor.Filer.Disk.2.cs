/*
 * Holds one disk ownership record and one disk replacement request with its empty reply.
 * DiskSanownDetailInfo is plain data, while DiskReplaceStart derives from NaApi and names
 * DiskReplaceStartResult as its reply. Both mix plain nullable properties with properties guarded
 * by XmlIgnore'd Specified flags. Only the guarded properties mark themselves as present when
 * assigned, and the serializer writes them only while their flag is true.
 */
namespace GaldaLor.Filer.Disk {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("disk-sanown-detail-info")]
    public partial class DiskSanownDetailInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// These flags cover only home-id, owner-id and pool. Each stays false until its setter
        /// runs or the serializer reads the element, and while it is false the element is not
        /// written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HomeIdSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerIdSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;
        private string checksumField;

        private string homeField;

        private System.Nullable<long> homeIdField;

        /// <summary>
        /// IsFailed and ReservedBy are nullable but have no Specified flag. Unlike HomeId, OwnerId
        /// and Pool, their setters record nothing about whether they were assigned.
        /// </summary>
        private System.Nullable<bool> isFailedField;

        private string nameField;

        private string ownerField;

        private System.Nullable<long> ownerIdField;

        private System.Nullable<long> poolField;

        private System.Nullable<long> reservedByField;

        private string serialNoField;

        private string typeField;
        
        [System.Xml.Serialization.XmlElementAttribute("checksum")]
        public string Checksum {
            get {
                return this.checksumField;
            }
            set {
                this.checksumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("home")]
        public string Home {
            get {
                return this.homeField;
            }
            set {
                this.homeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("home-id")]
        public System.Nullable<long> HomeId {
            get {
                return this.homeIdField;
            }
            set {
                this.homeIdField = value;
                this.HomeIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-failed")]
        public System.Nullable<bool> IsFailed {
            get {
                return this.isFailedField;
            }
            set {
                this.isFailedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("owner")]
        public string Owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("owner-id")]
        public System.Nullable<long> OwnerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
                this.OwnerIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pool")]
        public System.Nullable<long> Pool {
            get {
                return this.poolField;
            }
            set {
                this.poolField = value;
                this.PoolSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reserved-by")]
        public System.Nullable<long> ReservedBy {
            get {
                return this.reservedByField;
            }
            set {
                this.reservedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-no")]
        public string SerialNo {
            get {
                return this.serialNoField;
            }
            set {
                this.serialNoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("disk-replace-start")]
    public partial class DiskReplaceStart : GaldaLor.NaApi<GaldaLor.Filer.Disk.DiskReplaceStartResult> {
        /// <summary>
        /// Flags for the two optional booleans. Disk and ReplacementDisk are strings, so they are
        /// left out of the request only by being null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllowSameCarrierSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private System.Nullable<bool> allowSameCarrierField;

        private string diskField;

        private System.Nullable<bool> forceField;

        private string replacementDiskField;
        
        [System.Xml.Serialization.XmlElementAttribute("allow-same-carrier")]
        public System.Nullable<bool> AllowSameCarrier {
            get {
                return this.allowSameCarrierField;
            }
            set {
                this.allowSameCarrierField = value;
                this.AllowSameCarrierSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public string Disk {
            get {
                return this.diskField;
            }
            set {
                this.diskField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.forceField;
            }
            set {
                this.forceField = value;
                // Example: after Force = false the request carries a force element with the value
                // false, while leaving Force untouched omits it. This lets false and absent be
                // told apart.
                this.ForceSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("replacement-disk")]
        public string ReplacementDisk {
            get {
                return this.replacementDiskField;
            }
            set {
                this.replacementDiskField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds no members to ApiResult, so the reply to disk-replace-start carries nothing beyond what
    /// the base class maps.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class DiskReplaceStartResult : GaldaLor.ApiResult {
    }
}
