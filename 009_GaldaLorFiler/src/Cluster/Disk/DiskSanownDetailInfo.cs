/*
 * Maps the disk-sanown-detail-info element onto an XmlSerializer class holding string names and
 * identifiers for a disk, together with nullable numeric ids and flags. DrHomeId, HomeId, OwnerId
 * and Pool each have a Specified companion raised by their setters. IsFailed and ReservedBy are
 * nullable but have no companion. The string members are left out of the output while they are
 * null.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Disk {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("disk-sanown-detail-info")]
    public partial class DiskSanownDetailInfo : GaldaLor.NaSerializable
    {
        /// <summary>
        /// Plain string element, left out while null.
        /// </summary>
        private string ChecksumField;
        private long? DrHomeIdField;
        /// <summary>
        /// Raised by the DrHomeId setter whenever a value, including null, is assigned. It is never
        /// cleared here.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DrHomeIdSpecified;
        /// <summary>
        /// String element; nothing in this class keeps it in step with DrHomeId.
        /// </summary>
        private string DrHomeOwnerField;
        private string HomeField;
        private long? HomeIdField;
        /// <summary>
        /// Companion for HomeId that follows the same rule as DrHomeIdSpecified.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HomeIdSpecified;
        /// <summary>
        /// Nullable flag with no Specified companion. This differs from the flag-gated nullable
        /// members beside it.
        /// </summary>
        private bool? IsFailedField;
        private string NameField;
        /// <summary>
        /// String element; nothing in this class keeps it in step with OwnerId.
        /// </summary>
        private string OwnerField;
        private long? OwnerIdField;
        /// <summary>
        /// Raised by the OwnerId setter on every assignment. XmlSerializer raises it when it reads
        /// owner-id.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OwnerIdSpecified;
        private long? PoolField;
        /// <summary>
        /// Gates pool output. The Pool setter raises it, so reset it directly to leave pool out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PoolSpecified;
        /// <summary>
        /// Nullable long with no companion flag, so whether reserved-by was present shows only
        /// through its own value.
        /// </summary>
        private long? ReservedByField;
        /// <summary>
        /// String serial number, written as serial-no and omitted while null.
        /// </summary>
        private string SerialNoField;
        /// <summary>
        /// Plain string, left out while null.
        /// </summary>
        private string TypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("checksum")]
        public string Checksum {
            get {
                return this.ChecksumField;
            }
            set {
                this.ChecksumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dr-home-id")]
        public long? DrHomeId {
            get {
                return this.DrHomeIdField;
            }
            set {
                this.DrHomeIdField = value;
                this.DrHomeIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dr-home-owner")]
        public string DrHomeOwner {
            get {
                return this.DrHomeOwnerField;
            }
            set {
                this.DrHomeOwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("home")]
        public string Home {
            get {
                return this.HomeField;
            }
            set {
                this.HomeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("home-id")]
        public long? HomeId {
            get {
                return this.HomeIdField;
            }
            set {
                this.HomeIdField = value;
                this.HomeIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-failed")]
        public bool? IsFailed {
            get {
                return this.IsFailedField;
            }
            set {
                this.IsFailedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("owner")]
        public string Owner {
            get {
                return this.OwnerField;
            }
            set {
                this.OwnerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("owner-id")]
        public long? OwnerId {
            get {
                return this.OwnerIdField;
            }
            set {
                this.OwnerIdField = value;
                this.OwnerIdSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pool")]
        public long? Pool {
            get {
                return this.PoolField;
            }
            set {
                this.PoolField = value;
                this.PoolSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reserved-by")]
        public long? ReservedBy {
            get {
                return this.ReservedByField;
            }
            set {
                this.ReservedByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("serial-no")]
        public string SerialNo {
            get
            {
                return this.SerialNoField;
            }
            set
            {
                this.SerialNoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("type")]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                this.TypeField = value;
            }
        }
        #region XML serializer specific members
        /// <summary>
        /// Do not delete these members. They are needed by XmlSerializer.
        /// </summary>
        public DiskSanownDetailInfo() { }
        #endregion
    }
}
