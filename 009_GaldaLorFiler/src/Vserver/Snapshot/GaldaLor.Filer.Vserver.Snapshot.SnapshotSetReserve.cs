namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Sets the amount of space reserved for snapshots in a volume. percentage
    /// of the space from a volume's total disk space can be used for storing
    /// snapshots; set to zero percent to avoid reserving space for snapshots
    /// in a given volume.
    /// </summary>
    [XmlRoot("snapshot-set-reserve")]
    public partial class SnapshotSetReserve : NaApi<SnapshotSetReserveResult>
    {
        
        /// <summary>
        /// <para>
        /// Percent of the volume that is reserved for snapshots.
        /// </para>
        /// </summary>
        [XmlElement("percentage")]
        public long? Percentage
        {
            // A share of the volume's total space; 0 reserves none. For example, 20 on a 500 GB
            // volume sets aside 100 GB for snapshots. There is no Specified flag, unlike most
            // numeric options here.
            get { return PercentageField; }
            set { PercentageField = value; }
        }
        protected long? PercentageField;
        
        /// <summary>
        /// <para>
        /// The volume the snapshot reserve is being set for.
        /// </para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // Target volume name. A null value omits the element.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        protected string VolumeField;
    }
}
