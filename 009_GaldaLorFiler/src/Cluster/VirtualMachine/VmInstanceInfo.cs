/*
 * Describes the virtual machine instance a cluster-mode node runs on, as the vm-instance-info XML
 * element. All nine properties are strings with plain getters and setters, so no field is parsed
 * or validated here. A field that is never set is null and is left out when serialized.
 */
namespace GaldaLor.Filer.Cluster.VirtualMachine {
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// VM on which Cluster-mode ONTAP is running
    /// </summary>
    [XmlRoot("vm-instance-info")]
    public partial class VmInstanceInfo : NaSerializable {
        /// <summary>
        /// AccountId, ImageId and InstanceId are opaque identifiers from the cloud provider. They
        /// are kept as text so their exact format passes through unchanged.
        /// </summary>
        private string AccountIdField;
        /// <summary>
        /// AvailabilityZone and Region are stored independently, and nothing here checks that the
        /// zone belongs to the region.
        /// </summary>
        private string AvailabilityZoneField;
        private string ImageIdField;
        private string InstanceIdField;
        private string InstanceTypeField;
        /// <summary>
        /// Node names the cluster-mode node on this instance. It is text only, with no check that
        /// such a node exists.
        /// </summary>
        private string NodeField;
        /// <summary>
        /// PrimaryIp is a string, not an IPAddress, so callers must parse it themselves and handle
        /// either address family or a malformed value.
        /// </summary>
        private string PrimaryIpField;
        private string RegionField;
        /// <summary>
        /// Version is plain text, so ordinal string ordering would place "9.10" before "9.9". Any
        /// version comparison has to parse the numeric parts first.
        /// </summary>
        private string VersionField;
        /// <summary>
        /// Amazon EC2 Account ID for which the instance provisioned
        /// </summary>
        [XmlElement("account-id")]
        public string AccountId {
            get {
                return this.AccountIdField;
            }
            set {
                this.AccountIdField = value;
            }
        }
        
        /// <summary>
        /// Amazon EC2 Availability Zone
        /// </summary>
        [XmlElement("availability-zone")]
        public string AvailabilityZone {
            get {
                return this.AvailabilityZoneField;
            }
            set {
                this.AvailabilityZoneField = value;
            }
        }
        
        /// <summary>
        /// Amazon EC2 machine image ID
        /// </summary>
        [XmlElement("image-id")]
        public string ImageId {
            get {
                return this.ImageIdField;
            }
            set {
                this.ImageIdField = value;
            }
        }
        
        /// <summary>
        /// Amazon EC2 instance ID
        /// </summary>
        [XmlElement("instance-id")]
        public string InstanceId {
            get {
                return this.InstanceIdField;
            }
            set {
                this.InstanceIdField = value;
            }
        }
        
        /// <summary>
        /// Amazon EC2 instance
        ///                                 type
        /// </summary>
        [XmlElement("instance-type")]
        public string InstanceType {
            get {
                return this.InstanceTypeField;
            }
            set {
                this.InstanceTypeField = value;
            }
        }
        
        /// <summary>
        /// Cluster-mode node name
        /// </summary>
        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Amazon EC2 instance's
        ///                                 primary IP
        /// </summary>
        [XmlElement("primary-ip")]
        public string PrimaryIp {
            get {
                return this.PrimaryIpField;
            }
            set {
                this.PrimaryIpField = value;
            }
        }
        
        /// <summary>
        /// AmazonEC2 region
        /// </summary>
        [XmlElement("region")]
        public string Region {
            get {
                return this.RegionField;
            }
            set {
                this.RegionField = value;
            }
        }
        
        /// <summary>
        /// ONTAP version running
        /// </summary>
        [XmlElement("version")]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
    }
}
