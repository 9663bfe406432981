namespace GaldaLor.Filer.Cluster.ServiceProcessor
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// <nodietag name="service-processor-infoType"><subsys>SystemInfo</subsys></nodietag>
    /// <para>The following structure is the report of a single
    /// service processor).
    /// </para>
    /// <para>
    /// NOTE: This API does not report information on user accounts.
    /// To obtain information on the login accounts that are allowed to access the service-processor, use API 
    /// "service-processor-user-get-all-iter" filtering on service-processor-type
    /// matching the type of the service-processor.
    /// </para>
    /// </summary>
    [XmlRootAttribute("service-processor-info")]
    public partial class ServiceProcessorInfo : NaSerializable
    {
        private global::System.String DeviceRevisionField;
        private global::System.String FirmwareVersionField;
        private global::System.String[] IpAddressField;
        private global::System.Nullable<global::System.Boolean> IsAutoupdateEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoupdateEnabledSpecified;
        private global::System.Nullable<global::System.Boolean> IsIpConfiguredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIpConfiguredSpecified;
        private global::System.String MacAddressField;
        private global::System.String NodeField;
        private global::System.String PartNumField;
        private global::System.String SerialNumField;
        private global::System.String StatusField;
        private global::System.String TypeField;
        /// <summary>
        /// A text string giving the device revision of the service processor.
        /// </summary>
        [XmlElement("device-revision")]
        public System.String DeviceRevision
        {
            // DeviceRevision is free text and is stored as received, with no parsing or check on
            // set.
            get { return this.DeviceRevisionField; }
            set { this.DeviceRevisionField = value; }
        }

        /// <summary>
        /// A text string giving the firmware version running on the
        /// service processor.
        /// </summary>
        [XmlElement("firmware-version")]
        public System.String FirmwareVersion
        {
            get { return this.FirmwareVersionField; }
            set { this.FirmwareVersionField = value; }
        }

        /// <summary>
        /// The network address (IPv4 or IPv6 address) 
        /// of the service processor or '0.0.0.0' if it could not be obtained.
        /// </summary>
        [XmlArrayItem("ip-address")]
        [XmlArrayAttribute("ip-address")]
        public System.String[] IpAddress
        {
            get { return this.IpAddressField; }
            set { this.IpAddressField = value; }
        }

        /// <summary>
        /// Indicates if this service processor is configured to reboot
        /// and update to a later firmware version, should a newer version be
        /// discovered at bootup.
        /// </summary>
        [XmlElement("is-autoupdate-enabled")]
        public System.Nullable<System.Boolean> IsAutoupdateEnabled
        {
            // Assigning this, even to null, also sets IsAutoupdateEnabledSpecified. XmlSerializer
            // reads that flag to decide whether to write the element, so the flag means "was
            // assigned", not "holds a value".
            get { return this.IsAutoupdateEnabledField; }
            set { this.IsAutoupdateEnabledField = value; this.IsAutoupdateEnabledSpecified = true; }
        }

        /// <summary>
        /// Indicates if this service-processor has been configured
        /// based on its network address.
        /// </summary>
        [XmlElement("is-ip-configured")]
        public System.Nullable<System.Boolean> IsIpConfigured
        {
            // Same Specified pattern as IsAutoupdateEnabled: any assignment marks is-ip-configured
            // for output.
            get { return this.IsIpConfiguredField; }
            set { this.IsIpConfiguredField = value; this.IsIpConfiguredSpecified = true; }
        }

        /// <summary>
        /// The hardware address of the service processor's NIC
        /// or '80-00-00-00-00-00' if it could not be obtained.
        /// </summary>
        [XmlElement("mac-address")]
        public System.String MacAddress
        {
            // The '80-00-00-00-00-00' placeholder comes through as a normal string, so compare
            // against it before treating the value as a real hardware address.
            get { return this.MacAddressField; }
            set { this.MacAddressField = value; }
        }

        /// <summary>
        /// The name of the node that the service processor is running on.
        /// </summary>
        [XmlElement("node")]
        public System.String Node
        {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }

        /// <summary>
        /// A manufacturer part number of the service processor.
        /// </summary>
        [XmlElement("part-num")]
        public System.String PartNum
        {
            get { return this.PartNumField; }
            set { this.PartNumField = value; }
        }

        /// <summary>
        /// A unique serial number of the service processor.
        /// </summary>
        [XmlElement("serial-num")]
        public System.String SerialNum
        {
            get { return this.SerialNumField; }
            set { this.SerialNumField = value; }
        }

        /// <summary>
        /// A text string describing the overall status of the service processor,
        /// such as "online" or
        /// "offline".
        /// </summary>
        [XmlElement("status")]
        public System.String Status
        {
            get { return this.StatusField; }
            set { this.StatusField = value; }
        }

        /// <summary>
        /// A text string that identifies the type of this service-processor.
        /// Currently supported types are
        /// "sp", "bmc", "rlm", and "backplane".
        /// </summary>
        [XmlElement("type")]
        public System.String Type
        {
            // Type is kept as a raw string with no check against the listed types, so an unlisted
            // type passes through unchanged.
            get { return this.TypeField; }
            set { this.TypeField = value; }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build this class from a reply.
        /// </summary>
        public ServiceProcessorInfo()
        {
        }
    }
}
