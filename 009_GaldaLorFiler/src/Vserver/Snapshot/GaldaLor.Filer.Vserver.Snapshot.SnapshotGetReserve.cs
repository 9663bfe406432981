namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets the amount of space reserved for Snapshot copies in a flexible
    /// volume.
    /// </summary>
    [XmlRoot("snapshot-get-reserve")]
    public partial class SnapshotGetReserve : NaApi<SnapshotGetReserveResult>
    {
        
        /// <summary>
        /// <para>
        /// Name of the volume.
        /// </para>
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            // Flexible volume to read the reserve from. A null value omits the element.
            get { return VolumeField; }
            set { VolumeField = value; }
        }
        protected string VolumeField;
    }
}
