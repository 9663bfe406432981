namespace GaldaLor.Filer.Vserver.Snapshot
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Gets the amount of space reserved for Snapshot copies in a flexible
    /// volume.
    /// </summary>
    [XmlRoot("results")]
    public partial class SnapshotGetReserveResult : ApiResult
    {
        
        /// <summary>
        /// <para>
        /// Number of blocks reserved for snapshots.
        /// </para>
        /// </summary>
        [XmlElement("blocks-reserved")]
        public long? BlocksReserved
        {
            // BlocksReserved and PercentReserved describe the same reserve in two units. The block
            // size is not given here, so the two cannot be converted using only this reply.
            get { return BlocksReservedField; }
            set { BlocksReservedField = value; }
        }
        protected long? BlocksReservedField;
        
        /// <summary>
        /// <para>
        /// Percent of the volume that is reserved for snapshots.
        /// </para>
        /// </summary>
        [XmlElement("percent-reserved")]
        public long? PercentReserved
        {
            // Same percentage unit as SnapshotSetReserve.Percentage, so a value read here can be
            // sent back there unchanged.
            get { return PercentReservedField; }
            set { PercentReservedField = value; }
        }
        protected long? PercentReservedField;
    }
}
