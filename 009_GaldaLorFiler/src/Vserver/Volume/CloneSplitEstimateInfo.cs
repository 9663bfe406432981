namespace GaldaLor.Filer.Vserver.Volume
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    #pragma warning disable 1591 // Missing XML comment for publicly visible type

    /// <summary>
    /// EstimateBlocks counts blocks, not bytes. It estimates a split started now, so the figure can
    /// change by the time the split runs.
    /// </summary>
    [XmlRoot("clone-split-estimate-info")]
    public class CloneSplitEstimateInfo : NaSerializable
    {
        #region Fields

        #region EstimateBlocks

        private long? EstimateBlocksField;

        /// <summary>
        /// <para>Estimated amount of blocks the clone will take after
        /// split-off as shared blocks with parent if
        /// started now.</para>
        /// </summary>
        [XmlElement("estimate-blocks")]
        public long? EstimateBlocks
        {
            get
            {
                return this.EstimateBlocksField;
            }
            set
            {
                this.EstimateBlocksField = value;
            }
        }

        #endregion

        #endregion
    }
}
