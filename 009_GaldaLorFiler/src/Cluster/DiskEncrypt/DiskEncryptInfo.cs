namespace GaldaLor.Filer.Cluster.DiskEncrypt {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about the encrypted disk.
    ///
    /// &lt;p&gt;
    /// Attributes: non-creatable, non-modifiable
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("disk-encrypt-info")]
    public partial class DiskEncryptInfo : GaldaLor.NaSerializable {
        private string DataKeyIdField;
        private string DiskNameField;
        private string FipsKeyIdField;
        private string ProtectionModeField;
        /// <summary>
        /// Unique identifier of the data key used to encrypt this
        /// disk.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("data-key-id")]
        public string DataKeyId {
            // Every member except DiskName is marked non-creatable and non-modifiable, so their
            // values come from the reply.
            get {
                return this.DataKeyIdField;
            }
            set {
                this.DataKeyIdField = value;
            }
        }
        
        /// <summary>
        /// The canonical name of the disk.
        /// &lt;p&gt;
        /// Attributes: key, required-for-create, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("disk-name")]
        public string DiskName {
            // The key of the record. Use it to match DiskEncryptInfo entries across calls.
            get {
                return this.DiskNameField;
            }
            set {
                this.DiskNameField = value;
            }
        }
        
        /// <summary>
        /// Unique identifier of the fips key which encrypts the
        /// data key.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("fips-key-id")]
        public string FipsKeyId {
            // Read this with DataKeyId: this names the key that encrypts that data key, so the two
            // ids together describe one disk's key chain.
            get {
                return this.FipsKeyIdField;
            }
            set {
                this.FipsKeyIdField = value;
            }
        }
        
        /// <summary>
        /// The data protection mode of the encrypted disk.
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "data" - Encrypt Disk Protection Mode,The disk is encrypted (both reads and writes) and functional as normal,
        /// &lt;li&gt; "cryptoerase" - Disk is disabled and unreadable even by ONTAP,
        /// &lt;li&gt; "sanitize" - Disk is in the Sanitize mode,
        /// &lt;li&gt; "partial_cryptoerase" - Partial Cryptoerase Disk Protection Mode,The disk is encrypted and the data keys are erased by ibswipsa; data can only be read back if the user data key is known,
        /// &lt;li&gt; "sedata-degraded" -  Disks with degraded encryption traits.,
        /// &lt;li&gt; "sedata_opal-auto" -  Disks with Opal encryption traits and all pre-reqs for Opal mode are met for operation in Opal mode.,
        /// &lt;li&gt; "sedata_opal-degraded" -  Disks with Opal encryption traits when applicable pre-reqs are not met or when the disks do not belong to a quiesced volume.,
        /// &lt;li&gt; "sedata_opal-forced" -  Disks with Opal encryption traits and forced into Opal 2.0 mode.
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("protection-mode")]
        public string ProtectionMode {
            // Compare against the exact listed strings. They mix underscores and hyphens, as in
            // "sedata_opal-auto" versus "sedata-degraded", so normalizing one separator breaks
            // matches. Null means the reply had no protection-mode element.
            get {
                return this.ProtectionModeField;
            }
            set {
                this.ProtectionModeField = value;
            }
        }
    }
}
