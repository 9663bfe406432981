/*
 * Maps one storage initiator path record to and from XML elements through XmlSerializer, pairing
 * each XML element name with a property that reads and writes one private backing field. Numeric
 * counters use nullable decimal or long, so a missing element leaves the property null rather than
 * zero. Only VmdiskDeviceId follows the Specified pattern. The other properties have no flag, so
 * the serializer alone decides whether to write them. The class adds no behavior beyond its base
 * NaSerializable.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageInitiator
{
    [XmlRoot("storage-initiator-path-info")]
    public partial class StorageInitiatorPathInfo : NaSerializable
    {
        /// <summary>
        /// Backing fields hold the raw values exactly as they were assigned or parsed; no property
        /// validates, trims or converts them.
        /// </summary>
        private string ArrayNameField;
        private string DeviceTypeField;
        /// <summary>
        /// Rates and counts are nullable decimals, so fractional readings such as 12.5 are kept,
        /// and an absent element stays null.
        /// </summary>
        private decimal? InitiatorIoKbpsField;
        private decimal? InitiatorIopsField;
        private decimal? InitiatorLunInUseCountField;
        /// <summary>
        /// Port, speed and switch-port values stay as strings, so the units or format in the speed
        /// text are not checked or parsed here.
        /// </summary>
        private string InitiatorPortField;
        private string InitiatorPortSpeedField;
        private string InitiatorSideSwitchPortField;
        private string NodeField;
        private decimal? PathIoKbpsField;
        private decimal? PathIopsField;
        /// <summary>
        /// Link errors and path quality are whole numbers held as nullable long, so a fractional
        /// value in the XML would fail to parse into this type.
        /// </summary>
        private long? PathLinkErrorsField;
        private decimal? PathLunInUseCountField;
        private long? PathQualityField;
        private decimal? TargetIoKbpsField;
        private decimal? TargetIopsField;
        private decimal? TargetLunInUseCountField;
        private string TargetSideSwitchPortField;
        private string TargetWwpnField;
        /// <summary>
        /// Tpgn is a nullable decimal, unlike the long-typed identifiers around it, so it accepts
        /// non-integer text that a long would reject.
        /// </summary>
        private decimal? TpgnField;
        private long? VmdiskDeviceIdField;
        /// <summary>
        /// XmlSerializer treats a public bool named after a member plus Specified as that member's
        /// presence flag. While it is false, vmdisk-device-id is left out of the output, and when
        /// the element is read the serializer sets the flag to true. The flag itself is never
        /// written as an element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VmdiskDeviceIdSpecified;

        /// <summary>
        /// <para>Array Name</para>
        /// </summary>

        [XmlElement("array-name")]
        public string ArrayName {
            // Plain pass-through accessors like this one return the stored value unchanged; null
            // here means the element was absent or never set.
            get { return ArrayNameField; }
            set { ArrayNameField = value; }
        }
        
        /// <summary>
        /// <para>Device Type</para>
        /// </summary>

        [XmlElement("device-type")]
        public string DeviceType {
            get { return DeviceTypeField; }
            set { DeviceTypeField = value; }
        }
        
        /// <summary>
        /// <para>IO Kpbs of Initiator</para>
        /// </summary>

        [XmlElement("initiator-io-kbps")]
        public decimal? InitiatorIoKbps {
            get { return InitiatorIoKbpsField; }
            set { InitiatorIoKbpsField = value; }
        }
        
        /// <summary>
        /// <para>IOPS of Initiator</para>
        /// </summary>

        [XmlElement("initiator-iops")]
        public decimal? InitiatorIops {
            get { return InitiatorIopsField; }
            set { InitiatorIopsField = value; }
        }
        
        /// <summary>
        /// <para>LUNs Count of Initiator</para>
        /// </summary>

        [XmlElement("initiator-lun-in-use-count")]
        public decimal? InitiatorLunInUseCount {
            get { return InitiatorLunInUseCountField; }
            set { InitiatorLunInUseCountField = value; }
        }
        
        /// <summary>
        /// <para>Initiator Port</para>
        /// </summary>

        [XmlElement("initiator-port")]
        public string InitiatorPort {
            get { return InitiatorPortField; }
            set { InitiatorPortField = value; }
        }
        
        /// <summary>
        /// <para>Speed of Initiator Port</para>
        /// </summary>

        [XmlElement("initiator-port-speed")]
        public string InitiatorPortSpeed {
            get { return InitiatorPortSpeedField; }
            set { InitiatorPortSpeedField = value; }
        }
        
        /// <summary>
        /// <para>Initiator's switch port</para>
        /// </summary>

        [XmlElement("initiator-side-switch-port")]
        public string InitiatorSideSwitchPort {
            get { return InitiatorSideSwitchPortField; }
            set { InitiatorSideSwitchPortField = value; }
        }
        
        /// <summary>
        /// <para>Node</para>
        /// </summary>

        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
        /// <summary>
        /// <para>IO Kbps of Path</para>
        /// </summary>

        [XmlElement("path-io-kbps")]
        public decimal? PathIoKbps {
            get { return PathIoKbpsField; }
            set { PathIoKbpsField = value; }
        }
        
        /// <summary>
        /// <para>IOPS of Path</para>
        /// </summary>

        [XmlElement("path-iops")]
        public decimal? PathIops {
            get { return PathIopsField; }
            set { PathIopsField = value; }
        }
        
        /// <summary>
        /// <para>Link Errors of Path</para>
        /// </summary>

        [XmlElement("path-link-errors")]
        public long? PathLinkErrors {
            // Returns null when no link-error count was supplied, which is distinct from a
            // reported count of 0.
            get { return PathLinkErrorsField; }
            set { PathLinkErrorsField = value; }
        }
        
        /// <summary>
        /// <para>LUNs count of Path</para>
        /// </summary>

        [XmlElement("path-lun-in-use-count")]
        public decimal? PathLunInUseCount {
            get { return PathLunInUseCountField; }
            set { PathLunInUseCountField = value; }
        }
        
        /// <summary>
        /// <para>Path Quality</para>
        /// </summary>

        [XmlElement("path-quality")]
        public long? PathQuality {
            get { return PathQualityField; }
            set { PathQualityField = value; }
        }
        
        /// <summary>
        /// <para>IO Kpbs of Target</para>
        /// </summary>

        [XmlElement("target-io-kbps")]
        public decimal? TargetIoKbps {
            get { return TargetIoKbpsField; }
            set { TargetIoKbpsField = value; }
        }
        
        /// <summary>
        /// <para>IOPS of Target</para>
        /// </summary>

        [XmlElement("target-iops")]
        public decimal? TargetIops {
            get { return TargetIopsField; }
            set { TargetIopsField = value; }
        }
        
        /// <summary>
        /// <para>Lun Count of Target</para>
        /// </summary>

        [XmlElement("target-lun-in-use-count")]
        public decimal? TargetLunInUseCount {
            get { return TargetLunInUseCountField; }
            set { TargetLunInUseCountField = value; }
        }
        
        /// <summary>
        /// <para>Target's switch port</para>
        /// </summary>

        [XmlElement("target-side-switch-port")]
        public string TargetSideSwitchPort {
            get { return TargetSideSwitchPortField; }
            set { TargetSideSwitchPortField = value; }
        }
        
        /// <summary>
        /// <para>Virtual World Wide Port Number</para>
        /// </summary>

        [XmlElement("target-wwpn")]
        public string TargetWwpn {
            get { return TargetWwpnField; }
            set { TargetWwpnField = value; }
        }
        
        /// <summary>
        /// <para>Target Port Group Number</para>
        /// </summary>

        [XmlElement("tpgn")]
        public decimal? Tpgn {
            get { return TpgnField; }
            set { TpgnField = value; }
        }
        
        /// <summary>
        /// <para>Vmdisk Id</para>
        /// </summary>

        [XmlElement("vmdisk-device-id")]
        public long? VmdiskDeviceId {
            // Reading this value says nothing about whether it will be serialized; check
            // VmdiskDeviceIdSpecified for that.
            get { return VmdiskDeviceIdField; }
            // Any assignment, even of null, marks the id as specified. To omit the element again,
            // a caller must reset VmdiskDeviceIdSpecified to false after setting the value.
            // Writing the backing field directly skips the flag.
            set { VmdiskDeviceIdField = value; VmdiskDeviceIdSpecified = true; }
        }
        
    }
}
