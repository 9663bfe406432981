/*
 * Request model for snapmirror-update, serialized under that root and answered by
 * SnapmirrorUpdateResult. It carries the same source, destination, snapshot, priority and rate
 * members as the initialize request, plus an enable-storage-efficiency switch. The two value-typed
 * members, EnableStorageEfficiency and MaxTransferRate, each pair with a Specified flag that
 * XmlSerializer consults before writing them, while the string members are written whenever they
 * are non-null. Nothing here validates names, priority text or rate ranges.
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
    ///[ZAPI] snapmirror-update API
    /// </summary>
    [XmlRoot("snapmirror-update")]
    public partial class SnapmirrorUpdate : NaApi<SnapmirrorUpdateResult>
    {
        /// <summary>
        /// The destination strings are independent of each other; the class requires neither a
        /// location nor a vserver and volume pair.
        /// </summary>
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        /// <summary>
        /// Nullable bool, so three states exist in memory, but only the flag decides whether the
        /// element is sent.
        /// </summary>
        private Nullable<bool> EnableStorageEfficiencyField;
        /// <summary>
        /// False on a new request, so enable-storage-efficiency is omitted until the setter runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableStorageEfficiencySpecified;
        private Nullable<long> MaxTransferRateField;
        /// <summary>
        /// Same gating for max-transfer-rate; the two flags are independent.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string SourceLocationField;
        /// <summary>
        /// Null omits source-snapshot.
        /// </summary>
        private string SourceSnapshotField;
        private string SourceVolumeField;
        private string SourceVserverField;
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
        ///Attribute: enable-storage-efficiency
        /// </summary>
        [XmlElement("enable-storage-efficiency")]
        public Nullable<bool> EnableStorageEfficiency
        {
            get { return this.EnableStorageEfficiencyField; }
            set
            {
                this.EnableStorageEfficiencyField = value;
                // The flag is raised for any value, null included; reset it by hand to drop the
                // element again.
                this.EnableStorageEfficiencySpecified = true;
            }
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
                // Same rule as the storage efficiency setter: any assignment raises the flag.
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
