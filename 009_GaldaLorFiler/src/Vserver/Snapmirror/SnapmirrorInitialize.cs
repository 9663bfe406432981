/*
 * Request model for snapmirror-initialize, serialized under that root and answered by
 * SnapmirrorInitializeResult. It carries the same source and destination strings as the break
 * request, plus source-snapshot, transfer-priority and a max-transfer-rate number. Only
 * MaxTransferRate has a Specified flag, and the string members are written whenever they are
 * non-null. No member checks its value, so formats, ranges and names are left to the receiver.
 */
namespace GaldaLor.Filer.Vserver.Snapmirror
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] snapmirror-initialize API
    /// </summary>
    [XmlRoot("snapmirror-initialize")]
    public partial class SnapmirrorInitialize : NaApi<SnapmirrorInitializeResult>
    {
        /// <summary>
        /// The location, vserver and volume strings for the destination are independent, and any
        /// mix of them may be null.
        /// </summary>
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// Nullable long with no range check here; zero or negative values go out as given once the
        /// flag is set.
        /// </summary>
        private Nullable<long> MaxTransferRateField;
        /// <summary>
        /// XmlSerializer writes max-transfer-rate only while this is true, and the setter turns it
        /// on.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string SourceLocationField;
        /// <summary>
        /// Plain string for source-snapshot; null omits it.
        /// </summary>
        private string SourceSnapshotField;
        private string SourceVolumeField;
        private string SourceVserverField;
        /// <summary>
        /// Free-form string; no set of allowed values is enforced here.
        /// </summary>
        private string TransferPriorityField;

        /// <summary>
        ///Attribute: destination-location
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            get { return this.DestinationLocationField; }
            set { this.DestinationLocationField = value; }
        }


        /// <summary>
        ///Attribute: destination-volume
        /// </summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get { return this.DestinationVolumeField; }
            set { this.DestinationVolumeField = value; }
        }


        /// <summary>
        ///Attribute: destination-vserver
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get { return this.DestinationVserverField; }
            set { this.DestinationVserverField = value; }
        }


        /// <summary>
        ///Attribute: max-transfer-rate
        /// </summary>
        [XmlElement("max-transfer-rate")]
        public Nullable<long> MaxTransferRate
        {
            get { return this.MaxTransferRateField; }
            set
            {
                this.MaxTransferRateField = value;
                // Because null also raises the flag, leaving the element out again takes a reset
                // of MaxTransferRateSpecified.
                this.MaxTransferRateSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: source-location
        /// </summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return this.SourceLocationField; }
            set { this.SourceLocationField = value; }
        }


        /// <summary>
        ///Attribute: source-snapshot
        /// </summary>
        [XmlElement("source-snapshot")]
        public string SourceSnapshot
        {
            get { return this.SourceSnapshotField; }
            set { this.SourceSnapshotField = value; }
        }


        /// <summary>
        ///Attribute: source-volume
        /// </summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get { return this.SourceVolumeField; }
            set { this.SourceVolumeField = value; }
        }


        /// <summary>
        ///Attribute: source-vserver
        /// </summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get { return this.SourceVserverField; }
            set { this.SourceVserverField = value; }
        }


        /// <summary>
        ///Attribute: transfer-priority
        /// </summary>
        [XmlElement("transfer-priority")]
        public string TransferPriority
        {
            get { return this.TransferPriorityField; }
            set { this.TransferPriorityField = value; }
        }


	}


}
